/*
 * While enabled, spawns the prefab at one spawn point on a repeating timer: first after
 * first_spawning_time seconds, then every spawn_everySec seconds.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TeldaRio
{
    public class oc_Spawn_frequently : MonoBehaviour
    {
        [Header("Spawn game object")]
        [Tooltip("Game object(prefab) you would like to spawn.")]
        public GameObject gameObject_to_Spawn;
        [Tooltip("The position that is going to spawn the game object.")]
        public Transform position_to_Spawn;
        [Tooltip("Spawn after ?? sec(first time) and spawn every ?? sec after the first spawn")]
        public float first_spawning_time;
        public float spawn_everySec;
        
        private void OnEnable()
        {
            // OnDisable cancels this schedule, so each enable runs a single one.
            InvokeRepeating("Spawn", first_spawning_time, spawn_everySec);
        }
        private void OnDisable()
        {
            // The name must match the string given to InvokeRepeating. With first 2 and every 5,
            // spawns happen 2, 7 and 12 seconds after enabling, until this runs.
            CancelInvoke("Spawn");
        }
        void Spawn()
        {
            Instantiate(gameObject_to_Spawn, position_to_Spawn.position, Quaternion.identity);
        }
    }
}
