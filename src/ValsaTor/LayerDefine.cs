/*
 * Layer indices looked up by name once, when the class is first used; a name missing from the
 * project's layer settings yields -1.
 */
using UnityEngine;

namespace ValsaTor
{
    public static class LayerDefine
    {
        public static int Default = LayerMask.NameToLayer("Default");
        public static int UI = LayerMask.NameToLayer("UI");
        public static int Ground = LayerMask.NameToLayer("Ground");
        public static int Character = LayerMask.NameToLayer("Character");
    }
}
