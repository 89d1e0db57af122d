using UnityEngine;

namespace HopIn
{
    /// <summary>
    /// A circle of a loop item: the parent of its "AboveCircle"/"UnderCircle" triggers and its parts
    /// </summary>
    public class QCircle : MonoBehaviour
    {
        /// <summary>
        /// Takes the crossed circle out of play: its triggers go, so one crossing scores once
        /// </summary>
        public void Hide()
        {
            SetTriggers(false);
        }

        /// <summary>
        /// Puts the circle back in play when Looper reuses its item
        /// </summary>
        public void Show()
        {
            SetTriggers(true);
        }

        private void SetTriggers(bool isOn)
        {
            transform.Find("AboveCircle").gameObject.SetActive(isOn);
            transform.Find("UnderCircle").gameObject.SetActive(isOn);
        }

        /// <summary>
        /// Recolours the circle's parts with the general colour of the game
        /// </summary>
        public void CirleColorChange()
        {
            foreach (Transform part in transform)
            {
                SpriteRenderer spriteRen = part.GetComponent<SpriteRenderer>();
                if (spriteRen != null) { spriteRen.color = QGameManager.instance.generalColor; }
            }
        }
    }
}
