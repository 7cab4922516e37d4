/*
 * Starts disabled. Once enabled, it freezes scaled game time by setting timeScale to zero and
 * shows a game-over message.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace TeldaRio
{
    class oc_GameOver : MonoBehaviour
    {
        
        public Text Gameover_text;
        private void Awake()
        {
            GetComponent<oc_GameOver>().enabled = false;
        }



        private void OnEnable()
        {
            //Stop the game
            Time.timeScale = 0;
            Gameover_text.text = "Game Over !";
        }

    }
}
