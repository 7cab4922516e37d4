/*
 * While enabled, spawns the prefab on a repeating timer at a randomly chosen spawn point: first
 * after first_spawning_time seconds, then every spawn_everySec seconds. Disabling cancels the
 * timer.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TeldaRio
{
    public class oc_Spawn_frequently_randomPosition : MonoBehaviour
    {
        [Header("Spawn game object")]
        [Tooltip("Game object(prefab) you would like to spawn.")]
        public GameObject gameObject_to_Spawn;
        [Tooltip("The position that is going to spawn the game object.")]
        public Transform [] position_to_Spawn;
        [Tooltip("Spawn after ?? sec(first time) and spawn every ?? sec after the first spawn")]
        public float first_spawning_time;
        public float spawn_everySec;



        private void OnEnable()
        {
            InvokeRepeating("RandomSpawn", first_spawning_time, spawn_everySec);
        }
        private void OnDisable()
        {
            CancelInvoke("RandomSpawn");
        }
        
        void RandomSpawn()
        {
            // The integer overload of Random.Range excludes its upper bound, so with 3 points
            // index is 0, 1 or 2, each equally likely.
            int index = Random.Range(0, position_to_Spawn.Length);
            Instantiate(gameObject_to_Spawn, position_to_Spawn[index].position, Quaternion.identity);
        }
    }
}
