/*
 * Keyed UI element contract with a Unity Object target, an activity toggle and an untyped value
 * setter.
 */
using UnityEngine;

namespace ValsaTor {
    public interface IUIUpdatable {
        string UpdateKey { get; set; }
        Object Target { get; }
        void SetActive(bool active);
        void SetValue(object value);
    }
}
