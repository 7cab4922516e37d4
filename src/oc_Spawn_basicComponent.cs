/*
 * Each time the script is enabled, spawns one unrotated copy of the prefab at the spawn point. It
 * then disables itself, so enabling it again spawns again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TeldaRio
{
    class oc_Spawn_basicComponent : MonoBehaviour
    {
        [Header("Spawn game object")]
        [Tooltip("Game object(prefab) you would like to spawn.")]
        public GameObject gameObject_to_Spawn;
        [Tooltip("The position that is going to spawn the game object.")]
        public Transform position_to_Spawn;
        
        


        private void OnEnable()
        {
            Instantiate(gameObject_to_Spawn, position_to_Spawn.position, Quaternion.identity);
            GetComponent<oc_Spawn_basicComponent>().enabled = false;
        }
    }
}
