/*
 * Each frame, sends the agent to the target's current position, so it follows a moving target.
 */
using UnityEngine;
using UnityEngine.AI;


namespace TeldaRio
{
    public class oc_NavMesh_Agent_TargetPosition : MonoBehaviour
    {
        [Header("NavMesh Agent")]
        //Drag the agent here.
        [Tooltip("Drag the agent here.")]
        public NavMeshAgent agent;
        public Transform targetPosition;
        

        void Update()
        {
            
            agent.SetDestination(targetPosition.position);
        }
    }

}
