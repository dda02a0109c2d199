/*
 * Endless-road effect. A queue of equal-length sections slides toward negative local z every
 * frame, and whichever section passes -65 is moved behind the last one so the road never runs out.
 * MakeItStop appends a final section behind the last one and switches from recycling to braking.
 * The braking uses a constant deceleration computed from that section's distance, and once speed
 * reaches zero an AC local boolean variable is set to true. The sectionRotor list holds the
 * sections in front-to-back order and is the state shared by moving, recycling and stopping.
 */
using System.Collections.Generic;
using UnityEngine;
using AC;

namespace Reconstruction.Detail
{
    public class BusMovement : MonoBehaviour
    {
        /// <summary>
        /// Length of one section along z; both recycling and placing the final section assume
        /// sections sit this far apart.
        /// </summary>
        const float SECTION_SIZE = 65;

        [SerializeField]
        float speed = 1;

        [SerializeField]
        List<Transform> sections;

        [SerializeField]
        Transform finalSection;

        [SerializeField]
        int stoppedVariableID;

        float desacceleration;

        /// <summary>
        /// Copy of sections kept in front-to-back order; the entry at index 0 is the one tested for
        /// recycling.
        /// </summary>
        List<Transform> sectionRotor;
        bool isStopping;

        float currentSpeed;


        void Start()
        {
            InitializeRotor();
            finalSection.gameObject.SetActive(false);
            currentSpeed = speed;
        }

        private void InitializeRotor()
        {

            sectionRotor = new List<Transform>();

            foreach (Transform section in sections)
                sectionRotor.Add(section);
        }

        void Update()
        {
            if (!isStopping)
                Move();
            else
                Desaccelerate();
        }

        private void Move()
        {
            MoveAll();
            CheckPosition();
        }

        private void MoveAll()
        {
            foreach (var item in sectionRotor)
            {
                Vector3 pos = item.localPosition;
                pos.z -= currentSpeed * Time.deltaTime;
                item.localPosition = pos;
            }
        }

        private void CheckPosition()
        {
            Transform firstSection = sectionRotor[0];

            if (firstSection.localPosition.z < -SECTION_SIZE)
            {
                Vector3 pos = firstSection.localPosition;
                // With three sections 65 apart that have moved 66 units (now at -66, -1 and 64),
                // diference is 1, so the first goes to -65 + 195 - 1 = 129, exactly 65 behind the
                // last, and no gap opens.
                float diference = -SECTION_SIZE - pos.z;
                pos.z = -SECTION_SIZE + SECTION_SIZE * sections.Count - diference;

                firstSection.localPosition = pos;

                // Rotating the list puts the new front section at index 0 for the next check; at
                // most one section is recycled per frame.
                sectionRotor.RemoveAt(0);
                sectionRotor.Add(firstSection);
            }
        }

        private void Desaccelerate()
        {

            // Once speed is zero, the variable is written again on every later frame.
            if (currentSpeed > 0)
            {
                currentSpeed = ReduceSpeed();

                // Clamped so the last braking frame cannot move the road backward.
                if (currentSpeed < 0)
                    currentSpeed = 0;

                MoveAll();
            }
            else
                SetACIsBusStoppedVariable(true);
        }

        private float ReduceSpeed()
        {
            // desacceleration is negative, so adding it lowers speed.
            return currentSpeed + desacceleration * Time.deltaTime;
        }

        public void MakeItStop()
        {
            isStopping = true;
            PlaceFinalSection();
            CalcDesacceleration();
        }

        private void PlaceFinalSection()
        {
            // Before the append, index sections.Count - 1 is the last recycled section, so the
            // final one lands 65 units behind it; once added it moves with the rest, and no
            // recycling happens while stopping.
            Vector3 pos = sectionRotor[sections.Count - 1].transform.localPosition;

            pos.z += SECTION_SIZE;

            finalSection.localPosition = pos;

            finalSection.gameObject.SetActive(true);

            sectionRotor.Add(finalSection);
        }

        private void CalcDesacceleration()
        {
            float distance = sectionRotor[sectionRotor.Count - 1].transform.localPosition.z;
            distance -= 84.5f;
            // From v² = 2ad, this constant deceleration brings speed to zero over the final
            // section's z minus 84.5; a positive distance gives a negative value.
            desacceleration = -Mathf.Pow(speed, 2) / (2 * distance);
        }

        private void SetACIsBusStoppedVariable(bool iStopped)
        {
            LocalVariables.SetBooleanValue(stoppedVariableID, iStopped);
        }
    }

}
