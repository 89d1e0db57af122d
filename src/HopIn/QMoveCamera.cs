using UnityEngine;

namespace HopIn
{
    /// <summary>
    /// Отвечает за движение камеры в любом направлении и эффект тряски
    /// </summary>
    public class QMoveCamera : MonoBehaviour
    {
        // Сила затухания тряски
        public float shakeDecayValue;
        // Сила тряски камеры
        public float shakeIntensityValue;
        // инициализирует как value
        private float shakeDecay;
        // инициализирует как value
        private float shakeIntensity;
        // Последняя x позиция игрока
        private float lastX;
        // Начальная позиция камеры
        private Vector3 orgPos;
        private QGameManager gameManager;


        void Start()
        {
            gameManager = QGameManager.instance;
            // If no player is assigned, this script disables itself.
            if (gameManager.Player == null) { GetComponent<QMoveCamera>().enabled = false; return; }
            orgPos = transform.position;
            lastX = QGameManager.instance.Player.transform.position.x;
        }

        void LateUpdate()
        {

            // Движение камеры если скин прыгнул достаточно ( *Н.B.* coordinat по X )
            if (gameManager.Player.transform.position.x >= lastX)
            {
                transform.position = new Vector3(gameManager.Player.transform.position.x + QGameManager.instance.Delta, transform.position.y, transform.position.z);
                lastX = gameManager.Player.transform.position.x;
            }

            // Тряска камеры когда game over
            if (shakeIntensity > 0 && QGameManager.instance.IsGameOver)
            {
                // shake
                Vector3 pos = orgPos + Random.insideUnitSphere * shakeIntensity;
                // The shake moves only y around orgPos. Intensity drops by the decay each frame,
                // for example 0.3 with 0.02 decay gives 15 shaking frames.
                transform.position = new Vector3(transform.position.x, pos.y, transform.position.z);
                // Затухание импульса
                shakeIntensity -= shakeDecay;
            }
            // Убираем все эффекты
            if (!QGameManager.instance.IsGameOver)
            {
                // While the round is running, y is pinned to orgPos every frame, which clears any
                // shake offset left over.
                transform.position = new Vector3(transform.position.x, orgPos.y, transform.position.z);
            }
        }

        /// <summary>
        /// Запуск тряски камеры
        /// </summary>
        public void ShakeCamera()
        {
            // Запись позиции камеры
            orgPos = transform.position;
            // инициализация членов на величини как variables
            shakeIntensity = shakeIntensityValue;
            shakeDecay = shakeDecayValue;
        }
    }
}
