/*
 * Checks two timed motion components. SetPositionObject moves an object toward a list of target
 * transforms over a set time and fires per-target events. HammerMotion raises an object, fires one
 * event per strike and a final event once all strikes are done. Host.Seconds advances time, so
 * positions and event counts are checked partway through and after each motion.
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
        /// <summary>
        /// Builds a "Beaker" mover with one PostiotionElment per target, each lasting 2 s. Every
        /// event gets a fresh UnityEvent, so tests can add listeners. The object is activated last,
        /// after all fields are set.
        /// </summary>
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
            // At 1 s of the 2 s move the beaker is at half of (2, 1, 0), that is (1.5, 0.75, 0).
            // So it moves linearly from the origin, and the end event has not fired yet.
            Near(new Vector3(1.5f, 0.75f, 0f), mover.transform.position);
            Assert.False(nextStep.activeSelf);

            // A further 1.1 s takes the total to 2.1 s, just past the duration. The beaker must
            // then sit exactly on the target, and the end listener has switched on the next step.
            Host.Seconds(1.1f);
            Near(place.position, mover.transform.position);
            Assert.True(nextStep.activeSelf);
        }

        [Fact]
        public void HammerPressedTwiceStrikesOnceFromItsWorldPlaceUnderAMovedParent()
        {
            var stand = new GameObject("Stand").transform;
            stand.position = new Vector3(5f, 0f, 0f);
            // The hammer is a child of a stand at x = 5. The expected tops of (5, 0.5, 0) show it
            // rises by moveUpAmount from its world position, not from its local one.
            HammerMotion hammer = Make<HammerMotion>("Hammer", stand);
            hammer.moveUpAmount = 0.5f;
            hammer.repetitions = 2;
            hammer.hitEvents = new[] { new UnityEvent(), new UnityEvent() };
            hammer.onAllEventsCompleted = new UnityEvent();
            int[] hits = new int[2];
            var tops = new Vector3[2];
            int done = 0;
            for (int i = 0; i < 2; i++)
            {
                // n copies i so each listener counts into its own slot rather than the last loop
                // value.
                int n = i;
                hammer.hitEvents[i].AddListener(() => { hits[n]++; tops[n] = hammer.transform.position; });
            }
            hammer.onAllEventsCompleted.AddListener(() => done++);
            hammer.gameObject.SetActive(true);

            hammer.StartHammer();
            Host.Seconds(0.5f);
            // The second call comes 0.5 s into the first run. The counts of one hit per event and
            // one completion show it neither restarts nor doubles the strikes.
            hammer.StartHammer();
            Host.Seconds(6f);

            Near(new Vector3(5f, 0.5f, 0f), tops[0]);
            Near(new Vector3(5f, 0.5f, 0f), tops[1]);
            // After both strikes the hammer is back at its starting world position.
            Near(new Vector3(5f, 0f, 0f), hammer.transform.position);
            Assert.Equal(new[] { 1, 1 }, hits);
            Assert.Equal(1, done);
        }
    }
}
