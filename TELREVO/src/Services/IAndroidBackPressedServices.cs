using System;

namespace TELREVO.Services
{
    /// <summary>
    /// Android 返回键
    /// </summary>
    public interface IAndroidBackPressedServices
    {
        void OnBackPressed(Action<bool> callback);
    }
}
