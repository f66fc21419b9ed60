/*
 * Delegate signatures for the callbacks passed between the UI, the managers and Lua. Every one
 * returns void and takes only its listed arguments.
 */
using UnityEngine;

namespace ValsaTor
{
    public delegate void DelegateMethod(object param);
    public delegate void DelegateFloatMethod(float value);
    public delegate void DelegateMsgMethod(object key, object param);
    public delegate void DelegateVector2Method(Vector2 value);
    public delegate void DelegateBoolMethod(bool value);
    public delegate void DelegateUIItemChange(int index, UIItem item, int dataIndex);
    public delegate void DelegateRefreshBagGrid(int index, UIItem item);
    public delegate void DeletePagingGridPageChange(int page);
}
