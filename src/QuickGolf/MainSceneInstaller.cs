/*
 * Each serialized scene reference is bound as an instance under its field's type, so others
 * resolve it by that type. The signal and ThemesController are bound AsSingle, giving one shared
 * instance each.
 */
using UnityEngine;
using Zenject;

namespace QuickGolf
{
    /// <summary>The main scene's start: binds its objects and the theme controller, and starts the ads.</summary>
    public class MainSceneInstaller : MonoInstaller {
        [SerializeField]
        ThemesController.Settings themesSettings;
        [SerializeField]
        ThemesController.SceneObjSettings sceneObjSettings;
        [SerializeField]
        MenuStateTapToStart.SceneSettings tapToStartSettings;
        [SerializeField]
        MenuHandler menuHandler;
        [SerializeField]
        LevelsManager levelsManager;
        [SerializeField]
        Ball ball;
        [SerializeField]
        PunchCursor punchCursor;

        public override void InstallBindings() {
            Container.BindInstance(themesSettings);
            Container.BindInstance(sceneObjSettings);
            Container.BindInstance(tapToStartSettings);
            Container.BindInstance(menuHandler);
            Container.BindInstance(levelsManager);
            Container.BindInstance(ball);
            Container.BindInstance(punchCursor);
            Container.Bind<SignalThemeSelect>().AsSingle();
            // Binding the interfaces lets the scene context find the controller among its
            // IInitializable, ITickable or IDisposable lists, whichever it implements.
            Container.BindInterfacesAndSelfTo<ThemesController>().AsSingle();

            // The ads start while bindings are still being installed, before any bound object is
            // initialized.
            AdsCtrl.GetInstance().InitAdmob(new InitData());
            AdsCtrl.GetInstance().AdmobShowBanner();
        }
    }
}
