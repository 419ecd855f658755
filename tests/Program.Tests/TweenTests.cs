/*
 * Checks that SetPositionObject moves an object to a target over its duration and fires that
 * target's end event only on arrival. The builder gives each target a two-second duration, with
 * empty start and end events on the mover and on every target.
 */
using StandIn;
using Template;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Program.Tests
{
    public class TweenTests : SceneTest
    {
        static SetPositionObject Mover(params Transform[] places)
        {
            SetPositionObject mover = Make<SetPositionObject>("Beaker");
            mover.onStartGoPosition = new UnityEvent();
            mover.onEndGoPosition = new UnityEvent();
            mover.postiotionElment = new PostiotionElment[places.Length];
            for (int i = 0; i < places.Length; i++)
                mover.postiotionElment[i] = new PostiotionElment
                {
                    targetPostion = places[i], timeDuration = 2f, onStartGoPosition = new UnityEvent(), onEndGoPosition = new UnityEvent()
                };
            mover.gameObject.SetActive(true);
            return mover;
        }

        [Fact]
        public void StepMovesTheBeakerIntoPlaceAndFiresTheNextStepAtTheEnd()
        {
            var place = new GameObject("Place").transform;
            place.position = new Vector3(2f, 1f, 0f);
            var nextStep = new GameObject("NextStep");
            nextStep.SetActive(false);
            SetPositionObject mover = Mover(place);
            mover.postiotionElment[0].onEndGoPosition.AddListener(() => nextStep.SetActive(true));

            mover.PositionTo(0);
            Host.Seconds(1f);
            // Halfway through the two seconds, the beaker is three quarters of the way to (2, 1,
            // 0), so the motion is not linear in time.
            Near(new Vector3(1.5f, 0.75f, 0f), mover.transform.position);
            Assert.False(nextStep.activeSelf);

            // At 2.1 seconds in all, the beaker is in place and the end event has enabled the next
            // step.
            Host.Seconds(1.1f);
            Near(place.position, mover.transform.position);
            Assert.True(nextStep.activeSelf);
        }
    }
}
