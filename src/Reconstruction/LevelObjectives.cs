#region Using Directives

using Utils.Debugger;
using System;
using System.Collections.Generic;
using UnityEngine;

#endregion

namespace Reconstruction
{
    /// <summary> Contiene y controla los objetivos del nivel. </summary>
    public class LevelObjectives : MonoBehaviour
    {
        #region Shared Variables

        /// <summary>Callback de cuando cambia del objetivo.</summary>
        public Action ObjectiveChanged;

        #endregion

        #region Property

        /// <summary>Objetivo actual.</summary>
        public LevelObjective CurrentObjective
        {
            // The index is -1 until Start runs and goes past the end once the last objective is
            // done, so null means "no objective" both before the first and after the last.
            get
            {
                if (this.currentObjectiveIndex < 0
                    || this.currentObjectiveIndex > this.objectives.Count - 1)
                {
                    return null;
                }
                return this.objectives[this.currentObjectiveIndex];
            }
        }

        #endregion

        #region Private and Protected

        /// <summary>Objetivos del nivel.</summary>
        [SerializeField]
        private List<LevelObjective> objectives = new List<LevelObjective>();

        /// <summary>Índice del objetivo actual.</summary>
        private int currentObjectiveIndex = -1;

        /// <summary>Evento de inicialización.</summary>
        private void Start()
        {
            this.TryStartCurrentObjective();
        }

        /// <summary>Intenta iniciar un objetivo.</summary>
        private void TryStartCurrentObjective()
        {
            // Moves on only when there is no current objective or it is already completed, and
            // then to the next one not yet completed.
            if (this.CurrentObjective == null || this.CurrentObjective.IsCompleted)
            {
                this.SetNextObjective();
                return;
            }
        }

        /// <summary>Indica el siguiente objetivo.</summary>
        private void SetNextObjective()
        {
            // Objectives completed out of order are passed over. ObjectiveChanged fires even when
            // the index moves past the last objective, where CurrentObjective becomes null.
            do
            {
                this.currentObjectiveIndex++;
            }
            while (this.CurrentObjective != null && this.CurrentObjective.IsCompleted);
            if (this.ObjectiveChanged != null)
            {
                this.ObjectiveChanged();
            }
            if (this.CurrentObjective != null)
            {
                Utils.Debugger.Logger.Log("Start Objective: " + this.CurrentObjective.shortName + ", " + this.CurrentObjective.Description, DebugLogType.Objectives);
            }
        }

        #endregion

        /// <summary>
        /// Matches by shortName and takes the first match only; unknown names and objectives
        /// already completed are ignored.
        /// </summary>
        public void TryCompleteObjective(string objectiveShortName)
        {
            LevelObjective objectiveToComplete = this.objectives.Find((LevelObjective o) =>
            {
                return o.shortName == objectiveShortName;
            });

            if (objectiveToComplete != null && !objectiveToComplete.IsCompleted)
            {
                this.CompleteObjective(objectiveToComplete);
            }
        }

        private void CompleteObjective(LevelObjective objective)
        {
            Utils.Debugger.Logger.Log("Objective Completed: " + objective.shortName + ", " + objective.Description, DebugLogType.Objectives);
            objective.Complete();
            // Completing an objective other than the current one only marks it; the index advances
            // only when the current one completes.
            if (objective.shortName == this.CurrentObjective.shortName)
            {
                this.TryStartCurrentObjective();
            }
        }

        /// <summary>
        /// Short names in list order, one per objective, duplicates included.
        /// </summary>
        public List<string> GetAllObjectives()
        {
            List<string> result = new List<string>();

            result.AddRange(this.objectives.ConvertAll((LevelObjective o) =>
             {
                 return o.shortName;
             }));

            return result;
        }
    }
}
