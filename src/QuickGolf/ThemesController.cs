/*
 * Applies visual and gameplay themes. Initialize reads the theme text assets in Resources, parses
 * them into Theme objects, sorts them by menu order and applies the saved theme. Applying a theme
 * recolours shared materials and swaps their main textures. It also tints HUD and menu elements
 * and sets the ball's gravity, physics material, coin values and cursor dot colours. A theme can
 * change through the menu event, the injected signal, or a write to settings.currentTheme, which
 * Tick checks each frame. Restart and new-spot events put the theme's physics material back on the
 * ball collider, and Dispose removes every handler that Initialize added.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System;
using Zenject;
using DG.Tweening;

namespace QuickGolf 
{

    public class ThemesController : ITickable, IInitializable, IDisposable {
        [Inject]
        MenuHandler menuHandler;
        [Inject]
        MenuStateTapToStart.SceneSettings menuStateTap2Start;
        [Inject]
        LevelsManager levelManager;
        /// <summary>
        /// The physics material of the last applied theme, kept for the Reload handlers. It is null
        /// until SetTheme finds a theme.
        /// </summary>
        PhysicsMaterial2D ballPhys;
        [Serializable]
        public class SceneObjSettings {
            [Tooltip("Image of clock (menu object) ")]
            [SerializeField]
            Image imgClock;
            [Tooltip("Text of labelLevel (menu object)")]
            [SerializeField]
            Text labelLevel;

            public Image ImgClock { get { return imgClock; } }
            public Text LabelLevel { get { return labelLevel; } }
        }
        [Serializable]
        public class Settings {
            /// <summary>
            /// Public and watched by Tick, so assigning it at runtime applies that theme on the
            /// next frame.
            /// </summary>
            public ThemesType currentTheme;
            [Tooltip("GrassUp material")]
            [Header("Materials")]
            [SerializeField]
            Material grassUpMat;
            [Tooltip("GrassMiddle material")]
            [SerializeField]
            Material grassMiddleMat;
            [Tooltip("Shadow material")]
            [SerializeField]
            Material shadowMat;
            [Tooltip("Ground material")]
            [SerializeField]
            Material groundMat;
            [Tooltip("BackGround material")]
            [SerializeField]
            Material backGMat;
            [Tooltip("Theme object's material")]
            [SerializeField]
            Material themeObjMat;
            [Tooltip("Environment object material")]
            [SerializeField]
            Material environMat;
            [Tooltip("Flag  material")]
            [SerializeField]
            Material flagMat;
            [Tooltip("Hole Above  material")]
            [SerializeField]
            Material holeAboveMat;
            [Tooltip("Hole Under material")]
            [SerializeField]
            Material holeUnder;
            [SerializeField]
            Material ballMat;
            [SerializeField]
            Material trailMat;
            public Material GrassUpMat { get { return grassUpMat; } }
            public Material GrassMiddleMat { get { return grassMiddleMat; } }
            public Material ShadowMat { get { return shadowMat; } }
            public Material GroundMat { get { return groundMat; } }
            public Material BackGMat { get { return backGMat; } }
            public Material ThemeObjMat { get { return themeObjMat; } }
            public Material EnvironMat { get { return environMat; } }
            public Material FlagMat { get { return flagMat; } }

            public Material HoleAboveMat { get { return holeAboveMat; } }
            public Material HoleUnderMat { get { return holeUnder; } }
            public Material BallMat { get { return ballMat; } }
            public Material TrailMat { get { return trailMat; } }
        }

        /// <summary>
        /// Unity's standard property name for a shader's main texture.
        /// </summary>
        readonly string _mainTex = "_MainTex";
        readonly Ball ball;
        readonly Settings settings;
        readonly SceneObjSettings scSettings;
        readonly PunchCursor punchCursor;
        SignalThemeSelect signalThemeSelect;
        /// <summary>
        /// The theme Tick last saw. It starts as the enum default, Normal.
        /// </summary>
        ThemesType themeCheck;

        public ThemesController(Settings settings,SceneObjSettings scSettings,PunchCursor punchCursor,
            SignalThemeSelect signalThemeSelect,Ball ball) {
            this.settings = settings;
            this.scSettings = scSettings;
            this.punchCursor = punchCursor;
            this.signalThemeSelect = signalThemeSelect;
            this.ball = ball;
        }


        public List<Theme> ListThemes { get; set; }

        public void Initialize() {
            ListThemes = new List<Theme>();
            // Each asset that parses to a non-null Theme is kept. Assets that fail to parse are
            // skipped.
            TextAsset[] themesSettings = Resources.LoadAll<TextAsset>(Constants._themesSettings);
            for (int i = 0; i < themesSettings.Length; i++)
            {
                Theme theme = JsonUtility.FromJson<Theme>(themesSettings[i].text);
                if (theme != null)
                {
                    ListThemes.Add(theme);
                }
            }
            // Sorting by orderInMenu makes index 0 the first theme shown in the menu, which the
            // first-run default relies on.
            ListThemes = ListThemes.OrderBy(o => o.menuSettings.orderInMenu).ToList();
            // On first run the first theme in menu order becomes the saved choice, lowercase as
            // SetTheme stores it. At least one theme must load, or indexing the empty list throws.
            if (string.IsNullOrEmpty(PrefsCenter.CurrentTheme))
            {
                PrefsCenter.CurrentTheme = ListThemes[0].name.ToLower();
            }
            
            // The saved name must match an enum member's lowercased name. If none matches, no
            // theme is applied here and ballPhys stays null.
            foreach (ThemesType themeType in Enum.GetValues(typeof(ThemesType)))
            {
                if (themeType.ToString().ToLower() == PrefsCenter.CurrentTheme)
                {
                    settings.currentTheme = themeType;
                    SetTheme(settings.currentTheme.ToString());
                    break;
                }
            }
            // When a theme matched above, CoinMin and CoinMax are already set from it before coins
            // are set up.
            levelManager.CoinsSetUp();

            // The static events hold references to this instance, so Dispose must remove the same
            // handlers.
            GameEvent.OnRestartGame += Reload;  // Action
            GameEvent.OnRestartLevel += Reload;  // Action<bool>
            GameEvent.OnNewSpot += Reload;  // Action
            MenuEvent.OnThemeChange += SetTheme; // Action<string>
            signalThemeSelect += SetTheme; // Action<string>
        }
        /// <summary>
        /// Example: with Desert saved, Initialize applies Desert, then the first Tick sees Desert
        /// differ from the initial Normal and applies it once more. With Normal saved, no second
        /// apply happens.
        /// </summary>
        public void Tick() {
            if (settings.currentTheme != themeCheck) {
                themeCheck = settings.currentTheme;
                SetTheme(settings.currentTheme.ToString());
            }
        }

        public void Dispose() {
            GameEvent.OnRestartGame -= Reload;
            GameEvent.OnRestartLevel -= Reload;
            GameEvent.OnNewSpot -= Reload;
            MenuEvent.OnThemeChange -= SetTheme;
            signalThemeSelect -= SetTheme;
        }

        /// <summary>
        /// Restores the theme's physics material on the collider after a restart or a new spot.
        /// </summary>
        void Reload() {
            ball.ColliderBall.sharedMaterial = ballPhys;
        }
        /// <summary>
        /// Overload for the Action&lt;bool&gt; restart-level event. The flag is ignored.
        /// </summary>
        void Reload(bool value) {
            ball.ColliderBall.sharedMaterial = ballPhys;
        }

        /// <summary>
        /// Matches names case-insensitively against the loaded themes and takes the first match in
        /// menu order.
        /// </summary>
        void SetTheme(string themeName) {
            themeName = themeName.ToLower();
            Theme themeSelect = null;
            foreach (Theme theme in ListThemes) {
                if (theme.name.ToLower() == themeName) {
                    themeSelect = theme;
                    break;
                }
            }
            if (themeSelect != null) {
                // The preference is written only when the theme exists, and always in lowercase,
                // so Initialize can compare it with lowercased enum names.
                PrefsCenter.CurrentTheme = themeName;
                settings.GrassUpMat.color = themeSelect.fieldsColors.colUp;
                settings.GrassMiddleMat.color = themeSelect.fieldsColors.colMiddle;
                settings.ShadowMat.color = themeSelect.fieldsColors.colShadow;
                settings.GroundMat.color = themeSelect.fieldsColors.colGround;

                // Each textured material gets its texture from the theme's resource path and its
                // colour from the theme's tint.
                Texture texture = Tools.LoadFromRes<Texture2D>(themeSelect.textures.backG.pathTexture);
                settings.BackGMat.SetTexture(_mainTex, texture);
                settings.BackGMat.color = themeSelect.textures.backG.color;

                texture = Tools.LoadFromRes<Texture2D>(themeSelect.textures.themeObj.pathTexture);
                settings.ThemeObjMat.SetTexture(_mainTex, texture);
                settings.ThemeObjMat.color = themeSelect.textures.themeObj.color;

                texture = Tools.LoadFromRes<Texture2D>(themeSelect.textures.environ.pathTexture);
                settings.EnvironMat.SetTexture(_mainTex, texture);
                settings.EnvironMat.color = themeSelect.textures.environ.color;

                texture = Tools.LoadFromRes<Texture2D>(themeSelect.textures.flag.pathTexture);
                settings.FlagMat.SetTexture(_mainTex, texture);
                settings.FlagMat.color = themeSelect.textures.flag.color;

                texture = Tools.LoadFromRes<Texture2D>(themeSelect.textures.holeAbove.pathTexture);
                settings.HoleAboveMat.SetTexture(_mainTex, texture);
                settings.HoleAboveMat.color = themeSelect.textures.holeAbove.color;

                texture = Tools.LoadFromRes<Texture2D>(themeSelect.textures.holeUnder.pathTexture);
                settings.HoleUnderMat.SetTexture(_mainTex, texture);
                settings.HoleUnderMat.color = themeSelect.textures.holeUnder.color;

                // The clock and level colours go to both the menu handler's elements and this
                // scene's label and clock image.
                menuHandler.TxtGameState.color = themeSelect.menuSettings.colTxtGameState;
                menuHandler.TxtLevelNumb.color = themeSelect.menuSettings.colTxtLevelHUD;
                scSettings.LabelLevel.color = themeSelect.menuSettings.colTxtLevelHUD;
                menuHandler.Indicator.color = themeSelect.menuSettings.colClockHUD;
                scSettings.ImgClock.color = themeSelect.menuSettings.colClockHUD;

                menuStateTap2Start.TxtTapToStart.color = themeSelect.menuSettings.colTapToStart;

                // Coin rewards come from the theme, so changing themes changes the payouts.
                ball.CoinsChipIn = themeSelect.coinSetting.chipIn;
                levelManager.CoinMin = themeSelect.coinSetting.min;
                levelManager.CoinMax = themeSelect.coinSetting.max;

                texture = Tools.LoadFromRes<Texture2D>(themeSelect.ballSettings.ballPic.pathTexture);
                settings.BallMat.SetTexture(_mainTex, texture);
                settings.BallMat.SetColorWithoutAlpha(themeSelect.ballSettings.ballPic.color);
                ball.RigidBall.gravityScale = themeSelect.ballSettings.Gravity;
                // The loaded material is cached right away so the Reload handlers can reapply it
                // later.
                ball.ColliderBall.sharedMaterial = Tools.LoadFromRes<PhysicsMaterial2D>(themeSelect.ballSettings.pathBallPh2dMat);
                ballPhys = ball.ColliderBall.sharedMaterial;

                Color curColor = themeSelect.ballSettings.colDotsPunchCursor;

                // Every punch-cursor dot gets the theme's dot colour.
                foreach (var cur in punchCursor.CursorDots) {
                    cur.SetColorWithoutAlpha(curColor);
                }

                // The trail gets only a texture here. Its colour is left unchanged.
                texture = Tools.LoadFromRes<Texture2D>(themeSelect.ballSettings.trailPicPath);
                settings.TrailMat.SetTexture(_mainTex, texture);
            }
            else {
                // An unknown name changes nothing, including the saved preference.
                Debug.LogError("Theme " + themeName + " doesnt exist");
            }
        }
        /// <summary>
        /// Member names must equal the theme names in the JSON, ignoring case, because Initialize
        /// and Tick pass these names to SetTheme.
        /// </summary>
        public enum ThemesType
        {
            Normal,
            Desert,
            Winter,
            Space,
            Maya,
            Harbor
        }

    }
}
