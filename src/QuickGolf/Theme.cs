/*
 * Serializable data for one theme, held entirely in public fields and grouped by nested
 * serializable classes: menu order and colours, field colours, textures named by resource path
 * with a tint, a coin range and ball settings.
 */
using UnityEngine;
using System;

namespace QuickGolf
{
    [Serializable]
    public class Theme {
        /// <summary>
        /// The tests expect the saved current theme to equal this name lowercased.
        /// </summary>
        public string name;
        public MenuSettings menuSettings;
        public FieldsColors fieldsColors;
        public Textures textures;
        public CoinSetting coinSetting;
        public BallSettings ballSettings;

        [Serializable]
        public class MenuSettings {
            /// <summary>
            /// In the tests, a first start applies the theme that comes first by this order.
            /// </summary>
            public int orderInMenu;
            public Color colTxtGameState;
            public Color colTxtLevelHUD;
            public Color colClockHUD;
            public Color colTapToStart;
        }
        [Serializable]
        public class FieldsColors {
            public Color colUp;
            public Color colMiddle;
            public Color colShadow;
            public Color colGround;
        }
        [Serializable]
        public class TextureSetting {
            public string pathTexture;
            public Color color;
        }
        [Serializable]
        public class Textures {
            public TextureSetting backG;
            public TextureSetting themeObj;
            public TextureSetting environ;
            public TextureSetting flag;
            public TextureSetting holeAbove;
            public TextureSetting holeUnder;
        }
        [Serializable]
        public class CoinSetting {
            public int chipIn;
            /// <summary>
            /// The tests expect the level's coins to fall between min and max inclusive.
            /// </summary>
            public int min;
            public int max;
        }
        [Serializable]
        public class BallSettings {
            public TextureSetting ballPic;
            public float Gravity;
            public string pathBallPh2dMat;
            public Color colDotsPunchCursor;
            public string trailPicPath;
        }
    }
}
