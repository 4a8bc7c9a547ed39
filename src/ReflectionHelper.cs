/// <summary>
/// Invokes the public method of that name on obj, and an unknown name throws.
/// </summary>
public static class ReflectionHelper
{
    /// <summary>
    /// 按名字调用对象的方法
    /// </summary>
    public static void CallMethodByName(object obj, string methodName, object[] args)
    {
        obj.GetType().GetMethod(methodName).Invoke(obj, args);
    }
}
