/*
 * BuildLoading switches to the Loading scene, which unloads what was there, adds a LoadMainScene
 * and returns a new Text for the caller to watch. BuildMain leaves the active scene as it is and
 * adds a SceneContext and a MainSceneInstaller, whose serialized fields Deserialize fills by
 * recursing through Create.
 */
using System;
using System.Reflection;
using QuickGolf;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Zenject;

// Builds each scene's objects as its scene file would, every serialized reference an object of its own.
public static class Scenes
{
    public static Text BuildLoading()
    {
        SceneManager.LoadScene("Loading");
        new GameObject("LoadMainScene").AddComponent<LoadMainScene>();
        return new GameObject("Text").AddComponent<Text>();
    }

    public static void BuildMain()
    {
        new GameObject("SceneContext").AddComponent<SceneContext>();
        Deserialize(new GameObject("MainSceneInstaller").AddComponent<MainSceneInstaller>());
    }

    static object Deserialize(object target)
    {
        // Only non-public instance fields marked [SerializeField] get values; public fields keep
        // their defaults.
        foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
        {
            if (field.IsDefined(typeof(SerializeField)))
            {
                field.SetValue(target, Create(field.FieldType, field.Name));
            }
        }
        return target;
    }

    static object Create(Type type, string name)
    {
        if (type.IsArray)
        {
            // Every array gets three fresh elements, so PunchCursor.cursorDots holds three
            // SpriteRenderers.
            Array array = Array.CreateInstance(type.GetElementType(), 3);
            for (int i = 0; i < 3; i++)
            {
                array.SetValue(Create(type.GetElementType(), name), i);
            }
            return array;
        }
        return Deserialize(type.IsSubclassOf(typeof(Component)) ? new GameObject(name).AddComponent(type) : Activator.CreateInstance(type));
    }
}
