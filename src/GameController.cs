/*
 * Drives a feeding loop in which food grows only while the pointer is dragged in the currently
 * required vertical direction, and drains constantly down to zero. BeginDrag seeds SwapController
 * with the press Y and starts a sampler that sends mouse Y every 0.1 s; EndDrag stops that
 * sampler. A separate endless coroutine, started from Reset, flips the arrow icon and the required
 * direction about every 5 s. Update applies growth and drain each frame and shows the food as an
 * integer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.GalleySimulator
{
    public class GameController : MonoBehaviour
    {
        public Coroutine CoroDrag;

        public Text dragText;

        public bool isUpSwap;
        public GameObject iconSwap;

        public float timeToChangeSwap;
        public float currentTimeToChangeSwap;

        public SwapController swapController;

        public float currentFood;

        public void Reset()
        {
            swapController = new SwapController();

            timeToChangeSwap = 5;
            currentTimeToChangeSwap = timeToChangeSwap;

            isUpSwap = false;
            currentFood = 0f;

            StartCoroutine(ChangeSwap());
        }
        public void Awake()
        {
            Reset();
        }

        #region Drag
        public IEnumerator IEnumDrag()
        {
            while (true)
            {
                // Movement is judged between samples 0.1 s apart, not per frame; a pointer that
                // has not moved counts as a wrong drag.
                yield return new WaitForSeconds(0.1f);

                swapController.SetNewData(Input.mousePosition.y);
            }
        }
        #endregion

        #region ChangeView
        public IEnumerator IEnumChangeView(GameObject go, float time)
        {
            float currentTime = 0;
            float startY = go.transform.localScale.y;

            // A scale of exactly -1 goes to 1, and any other value, such as 1 or 0.5, goes to -1.
            float finalY = (go.transform.localScale.y == -1) ? 1 : -1;

            while (currentTime < time)
            {
                // With time 0.5 and currentTime 0.25 this is halfway, so going from 1 to -1 gives
                // a Y scale of 0.
                var currentY = Mathf.Lerp(startY, finalY, currentTime / time);

                go.transform.localScale = new Vector3(1, currentY, 1);

                currentTime += Time.deltaTime;
                yield return null;
            }

            // Snaps to the end value because the loop exits before the fraction reaches 1.
            go.transform.localScale = new Vector3(1, finalY, 1);
            yield return null;

        }

        public IEnumerator ChangeSwap()
        {
            while (true)
            {
                // Each cycle lasts 5 s, and the animation starts 0.25 s before the direction
                // changes, so the switch lands at the flip's midpoint.
                yield return new WaitForSeconds(4.75f);
                StartCoroutine(IEnumChangeView(iconSwap, 0.5f));
                yield return new WaitForSeconds(0.25f);
                swapController.ChangeSwap(iconSwap);
            }
        }
        #endregion

        public void Update()
        {
            if (swapController.GetDrag())
            {
                FoodController(swapController.IsNormalDrag());
            }
            Eating();

            UpDateView();
        }

        public void UpDateView()
        {
            // The cast truncates, so 4.9 shows as 4.
            dragText.text = ((int)currentFood).ToString();
        }

        #region FoodController
        public void Eating()
        {
               // At EatingSpeed 1 and 60 fps this removes about 0.0167 per frame; during a correct
               // drag the net gain is 5 - 1 = 4 per second.
               currentFood -= GlobalParams.EatingSpeed * Time.deltaTime;
            if (currentFood <= 0)
                currentFood = 0;
        }

        public void FoodController(bool value)
        {
            // Repeats the check in Update, so a call from anywhere else adds nothing while no drag
            // is active.
            if (!swapController.GetDrag())
                return;

            if (value)
            {
                currentFood += GlobalParams.GrowthFoodSpeed * Time.deltaTime;
            }

           
        }
        #endregion
        #region Start/End Drag
        public void BeginDrag()
        {
            // Seeds lastPos so the first sample is compared against the press position.
            swapController.SetDrag(true, Input.mousePosition.y);

            CoroDrag = StartCoroutine(IEnumDrag());
        }

        public void EndDrag()
        {
            swapController.SetDrag(false, Input.mousePosition.y);

            StopCoroutine(CoroDrag);
        }
        #endregion
    }
}
