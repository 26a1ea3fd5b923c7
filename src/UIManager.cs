using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This opens screens. A screen that is still open is shown again; a closed one is created anew.
/// </summary>
public class UIManager
{
    public static UIManager Instance = new UIManager();

    private Dictionary<Type, UICtrlBase> m_openUIs = new Dictionary<Type, UICtrlBase>();

    public UICtrlBase OpenUI<T>(params object[] args) where T : UICtrlBase
    {
        UICtrlBase ui;
        if (!m_openUIs.TryGetValue(typeof(T), out ui) || ui == null)
        {
            ui = new GameObject(typeof(T).Name).AddComponent<T>();
            m_openUIs[typeof(T)] = ui;
        }
        ui.gameObject.SetActive(true);
        ui.ShowUI(args);
        return ui;
    }
}
