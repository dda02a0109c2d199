/*
 * Turns the guard by a relative Euler angle over rotationDuration seconds in a coroutine,
 * optionally playing an animation first. The behaviour ends once rotationDuration plus extraTime
 * seconds have passed in updates. The timer and the rotation run separately, so with 3 and 1 the
 * guard holds its new facing for about one second before the next behaviour.
 */
using System.Collections;
using UnityEngine;

namespace Reconstruction.FlightMiniGame.Detail
{
    public class GuardBehaviourRotate : GuardBehaviourBase
    {
        [Header("Behaviour")]
        [SerializeField]
        Vector3 angle;
        [SerializeField]
        float rotationDuration = 3;
        [SerializeField]
        float extraTime;
        [Header("Animation (Optional)")]
        [SerializeField]
        string animationName = "Turn_";

        float timeLapsed;

        protected override void OnStart()
        {
            if (!string.IsNullOrEmpty(animationName))
                Animator.Play(animationName);

            timeLapsed = 0;

            // Stops any rotation left over from an earlier start before beginning a new one.
            StopAllCoroutines();
            StartCoroutine(RotateMe(angle, rotationDuration));
        }

        protected override void OnUpdate()
        {
            if (timeLapsed < rotationDuration + extraTime)
                timeLapsed += Time.deltaTime;
            else
                EndBehaviour();
        }

        public override void ForceStop()
        {
            StopAllCoroutines();
        }

        IEnumerator RotateMe(Vector3 byAngles, float inTime)
        {
            var fromAngle = Transform.rotation;
            // The target is relative to the facing at start, so every run adds angle again;
            // AIGuard's reset restores the starting rotation each round.
            var toAngle = Quaternion.Euler(Transform.eulerAngles + byAngles);
            float t = 0;

            while (t < 1)
            {
                Transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);

                yield return null;
                // t advances after the yield, so the first frame shows the start rotation; the
                // assignment after the loop snaps to the exact target once t reaches 1.
                t += Time.deltaTime / inTime;
            }

            Transform.rotation = toAngle;
        }
    }
}
