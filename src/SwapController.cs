/*
 * Tracks whether the pointer is being dragged and whether its vertical motion matches the required
 * direction. SetDrag(true) records the starting Y, each SetNewData compares a new Y with the
 * previous one and then stores it, and ChangeSwap flips the required direction. IsNormalDrag
 * reports the verdict from the most recent sample.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.GalleySimulator
{
    public class SwapController
    {
        public enum directionSwap { up, down };

        public bool isDrag;
        /// <summary>
        /// Starts true and is not reset by SetDrag, so until the first sample of a drag the
        /// previous verdict still applies.
        /// </summary>
        public bool isGoodDrag;
        public directionSwap DirectionSwap;

        public float lastPos;

        public SwapController()
        {
            DirectionSwap = directionSwap.down;
            isGoodDrag = true;
        }

        /// <summary>
        /// Toggles between the two directions, starting from down as set by the constructor.
        /// </summary>
        public void ChangeSwap(GameObject arrow)
        {

            switch (DirectionSwap)
            {
                case directionSwap.up:
                    DirectionSwap = directionSwap.down;
                    break;
                case directionSwap.down:
                    DirectionSwap = directionSwap.up;
                    break;
            }
            Debug.Log("CHANGE  " + DirectionSwap.ToString());
        }
        public void SetNewData(float valueY)
        {
            switch (DirectionSwap)
            {
                case directionSwap.up:
                    // Screen Y grows upward, so up needs a strictly larger value: with lastPos
                    // 100, a Y of 101 is right and 100 is wrong.
                    if (valueY > lastPos)
                    {
                        isGoodDrag = true;
                        Debug.Log("isGoodDrag = true; valueY = " + valueY + " lastPos = " + lastPos);
                    }
                    else
                    {
                        Debug.Log("isGoodDrag = false; valueY = " + valueY + " lastPos = " + lastPos);

                        isGoodDrag = false;
                    }

                    break;
                case directionSwap.down:
                    if (valueY < lastPos)
                    {
                        Debug.Log("isGoodDrag = true; valueY = " + valueY + " lastPos = " + lastPos);
                        isGoodDrag = true;
                    }
                    else
                    {
                        Debug.Log("isGoodDrag = false; valueY = " + valueY + " lastPos = " + lastPos);
                        isGoodDrag = false;
                    }

                    break;
            }

            // Stored after the comparison, so each sample is judged against the one before it.
            lastPos = valueY;
        }

        public void SetDrag(bool value, float valueY)
        {
            isDrag = value;

            // Only the start of a drag resets lastPos; ending a drag keeps it until the next start
            // overwrites it.
            if (value)
            {
                lastPos = valueY;
            }
        }

        public bool GetDrag()
        {
            return isDrag;
        }
        public bool IsNormalDrag()
        {
            return isGoodDrag;
        }
    }

}
