using System.Collections.Generic;
using UnityEngine;

namespace HopIn
{
    /// <summary>
    /// Moves the loop items (a circle, an acorn and a "LoopColliderItems" trigger each) ahead of the
    /// player, so the level never ends
    /// </summary>
    public class Looper : MonoBehaviour
    {
        // In the order they stand, from the player on
        public List<GameObject> loopItems = new List<GameObject>();

        // Start place of every item relative to the camera
        private List<Vector3> initOffsets = new List<Vector3>();
        // Index of the item now behind the player
        private int firstItem;
        private float itemsGap;
        private bool isGameOver;

        void Start()
        {
            Vector3 cameraPos = QGameManager.instance.mainCamera.transform.position;
            foreach (GameObject item in loopItems)
            {
                initOffsets.Add(item.transform.position - cameraPos);
            }
            itemsGap = loopItems[1].transform.position.x - loopItems[0].transform.position.x;
        }

        /// <summary>
        /// The item behind the player goes ahead of the last one, with its circle and acorn back
        /// </summary>
        public void NewLoopObjPos()
        {
            if (isGameOver) { return; }
            GameObject item = loopItems[firstItem];
            Vector3 lastPos = loopItems[(firstItem + loopItems.Count - 1) % loopItems.Count].transform.position;
            item.transform.position = new Vector3(lastPos.x + itemsGap, item.transform.position.y, item.transform.position.z);
            ResetItem(item);
            firstItem = (firstItem + 1) % loopItems.Count;
        }

        /// <summary>
        /// On restart every item goes back to its start place relative to the camera
        /// </summary>
        public void GameObjInitPos()
        {
            Vector3 cameraPos = QGameManager.instance.mainCamera.transform.position;
            for (int i = 0; i < loopItems.Count; i++)
            {
                loopItems[i].transform.position = cameraPos + initOffsets[i];
                ResetItem(loopItems[i]);
            }
            firstItem = 0;
            isGameOver = false;
        }

        /// <summary>
        /// Items stay where they are until the restart
        /// </summary>
        public void GameOver()
        {
            isGameOver = true;
        }

        private void ResetItem(GameObject item)
        {
            item.transform.Find("Circle").GetComponent<QCircle>().Show();
            item.transform.Find("Acorn").gameObject.SetActive(true);
        }
    }
}
