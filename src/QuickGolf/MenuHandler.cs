/*
 * Exposes the menu's state text, level number text and indicator image, set through serialized
 * fields, as read-only properties.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QuickGolf
{
    public class MenuHandler : MonoBehaviour {
        [SerializeField]
        Text txtGameState;
        [SerializeField]
        Text txtLevelNumb;
        [SerializeField]
        Image indicator;

        public Text TxtGameState { get { return txtGameState; } }
        public Text TxtLevelNumb { get { return txtLevelNumb; } }
        public Image Indicator { get { return indicator; } }
    }
}
