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
            Near(new Vector3(1.5f, 0.75f, 0f), mover.transform.position);
            Assert.False(nextStep.activeSelf);

            Host.Seconds(1.1f);
            Near(place.position, mover.transform.position);
            Assert.True(nextStep.activeSelf);
        }

        [Fact]
        public void TweensStopWhereKilledAndYoyoLoopsComeBack()
        {
            // A new target half-way: the first move stops where it is and never reports its end.
            var first = new GameObject("First").transform;
            first.position = new Vector3(4f, 0f, 0f);
            var second = new GameObject("Second").transform;
            second.position = new Vector3(0f, 0f, 4f);
            SetPositionObject mover = Mover(first, second);
            int firstEnded = 0, secondEnded = 0;
            mover.postiotionElment[0].onEndGoPosition.AddListener(() => firstEnded++);
            mover.postiotionElment[1].onEndGoPosition.AddListener(() => secondEnded++);
            mover.PositionTo(0);
            Host.Seconds(1f);
            mover.PositionTo(1);
            Near(new Vector3(3f, 0f, 0f), mover.transform.position);
            Host.Seconds(2.1f);
            Near(second.position, mover.transform.position);
            Assert.Equal(0, firstEnded);
            Assert.Equal(1, secondEnded);

            // The free-fall hint hand bobs up, down, and back again for as long as it is shown.
            FreeFall.MoveHand hand = Make<FreeFall.MoveHand>("Hand");
            hand.transform.position = new Vector3(0f, 1f, 0f);
            hand.gameObject.SetActive(true);
            hand.PlayAnimation();
            float[] expected = { 1.2f, 0.8f, 1.2f, 1f, 1.2f };
            foreach (float y in expected)
            {
                Host.Seconds(3f);
                Assert.Equal(y, hand.transform.position.y, 3);
            }
        }
    }
}
