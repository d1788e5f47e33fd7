/*
 * Draws the level-map route as child dot objects, each named with a level number before an
 * underscore, and shows dots by activating them. JumpTo shows every dot up to and including a
 * level in one step. MoveTo shows earlier levels at once, then reveals that level's own dots one
 * at a time in a coroutine and dispatches AnimationEnd after the last.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.Entity
{
    public class RouteLineView : EventView
    {
        public Transform Markers;

        public List<GameObject> dots;
		
        /// <summary>
        /// Every child name must start with an integer before '_' or int.Parse throws. For example,
        /// with index 3, dots named 1_0 and 2_4 appear at once, while 3_0 and 3_1 are queued in
        /// child order.
        /// </summary>
        public void MoveTo(int index,int fromDelta=-1)
        {
            dots=new List<GameObject>();
            foreach (Transform child in transform)
            {
                var nameParts = child.gameObject.name.Split('_');
                var dotIndex = int.Parse(nameParts[0]);
                if (dotIndex<index)
                {
                    child.gameObject.SetActive(true);
                }
                if (dotIndex==index)
                {
                    dots.Add(child.gameObject);
                }
            }
            StartCoroutine(RevealDots());
        }

        /// <summary>
        /// Each pass waits 0.2 s, shows and dequeues the first dot, then restarts itself until the
        /// queue is empty. MoveTo therefore needs at least one dot named with its index, since
        /// First throws on an empty list and AnimationEnd is then never sent.
        /// </summary>
        IEnumerator RevealDots()
        {
            yield return new WaitForSeconds(0.2f);
            var dot = dots.First();
            dots.Remove(dot);
            dot.SetActive(true);
            if (dots.Count>0)
            {
                StartCoroutine(RevealDots());
            }
            else
            {
                dispatcher.Dispatch(RouteLineViewEvent.AnimationEnd);
            }
        }

        public void JumpTo(int index)
        {
            foreach (Transform child in transform)
            {
                var nameParts = child.gameObject.name.Split('_');
                var dotIndex = int.Parse(nameParts[0]);
                if (dotIndex <= index)
                {
                    child.gameObject.SetActive(true);
                }
            }
        }

        public void Dispose()
        {
            StopAllCoroutines();
        }
    }
}
