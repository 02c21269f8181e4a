/*
 * Keeps one object per exact runtime type in the shared GM instance. Adding an object replaces any
 * earlier one of the same type, and GetObject<T> finds only an object whose type is exactly T, not
 * a subclass.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 全局对象管理,按类型注册和查找
/// </summary>
public class ObjectManage
{
    public static readonly ObjectManage GM = new ObjectManage();

    private readonly Dictionary<Type, object> objects = new Dictionary<Type, object>();

    public void AddObject(object obj)
    {
        objects[obj.GetType()] = obj;
    }

    public void RemoveObject(object obj)
    {
        // Only the instance currently registered is removed, so a replaced object cannot
        // unregister its successor.
        if (objects.TryGetValue(obj.GetType(), out object have) && have == obj)
        {
            objects.Remove(obj.GetType());
        }
    }

    public T GetObject<T>() where T : class
    {
        // Returns null when nothing of type T is registered.
        return objects.TryGetValue(typeof(T), out object obj) ? (T)obj : null;
    }

    public void Destroy()
    {
        objects.Clear();
    }
}
