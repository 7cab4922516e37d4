/*
 * Adds edit_integer and edit_decimal to the inherited values each time this script is enabled,
 * shows both values in two UI Text fields, and enables component once either value reaches its
 * bound. EditData turns the script off again, so each enable applies exactly one edit. Awake sets
 * the starting text and Start switches component off.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TeldaRio
{
    class oc_Data_Controller : oc_Data
    {
        [Header("Data")]
        public int edit_integer;
        public float edit_decimal;

        [Header("Data Controller")]
        public Text _UI_Text_integer;
        public Text _UI_intText_decimal;
        [Tooltip("Enable this component when _integer reach the max_integer etc...")]
        public MonoBehaviour component;

        /// <summary>
        /// Bounds are inclusive: a value equal to max or min counts as reaching it.
        /// </summary>
        [Header("Maximum/Minimum")]
        public int max_integer = 99999;
        public int min_integer = -99999;
        public float max_decimal = 99999;
        public float min_decimal = -99999;


        /// <summary>
        /// Shows the inherited starting values before any edit is applied.
        /// </summary>
        private void Awake()
        {
            _UI_Text_integer.text = _integer + "";
            _UI_intText_decimal.text = _decimal + "";
        }

        private void Start()
        {
            component.enabled = false;
        }
        /// <summary>
        /// Edits first, so the checks and text below see the new values: _integer 95, edit_integer
        /// 5 and max_integer 100 give 100, which enables component.
        /// </summary>
        private void OnEnable()
        {
            EditData();
            triggerComponent();
            _UI_Text_integer.text = _integer + "";
            _UI_intText_decimal.text = _decimal + "";
            // Repeats the triggerComponent checks. The first bound reached wins, though every
            // branch does the same thing.
            if (_integer >= max_integer) 
            {
                component.enabled = true;
            }
            else if (_integer <= min_integer)
            {
                component.enabled = true;
            }
            else if (_decimal >= max_decimal)
            {
                component.enabled = true;
            }
            else if (_decimal <= min_decimal)
            {
                component.enabled = true;
            }
        }
        /// <summary>
        /// Refreshes the text and checks without editing, so switching the script off shows the
        /// final values.
        /// </summary>
        private void OnDisable()
        {
            triggerComponent();
            _UI_Text_integer.text = _integer + "";
            _UI_intText_decimal.text = _decimal + "";

            if (_integer >= max_integer)
            {
                component.enabled = true;
            }
            else if (_integer <= min_integer)
            {
                component.enabled = true;
            }
            else if (_decimal >= max_decimal)
            {
                component.enabled = true;
            }
            else if (_decimal <= min_decimal)
            {
                component.enabled = true;
            }
        }

        private void Update()
        {
            triggerComponent();
            _UI_Text_integer.text = _integer + "";
            _UI_intText_decimal.text = _decimal + "";
        }
        //Edit the data by adding/subtracting 
        private void EditData()
        {
            _integer += edit_integer;
            _decimal += edit_decimal;
            // Switching itself off makes Unity call OnDisable and stops Update until the script is
            // enabled again.
            GetComponent<oc_Data_Controller>().enabled = false;
        }
        //to trigger a process by comparing with the integer/decimal
        private void triggerComponent()
        {
            // Only ever enables component. Nothing here turns it off when the values move back
            // inside the bounds.
            if (_integer >= max_integer)
            {
                component.enabled = true;
            }
            else if (_integer <= min_integer)
            {
                component.enabled = true;
            }
            else if (_decimal >= max_decimal)
            {
                component.enabled = true;
            }
            else if (_decimal <= min_decimal)
            {
                component.enabled = true;
            }
        }

    }
}
