/*
 * Nests a serializable settings class exposing one tap-to-start text, set only through its
 * serialized field.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace QuickGolf
{
    public class MenuStateTapToStart {
        [Serializable]
        public class SceneSettings {
            [SerializeField]
            Text txtTapToStart;

            public Text TxtTapToStart { get { return txtTapToStart; } }
        }
    }
}
