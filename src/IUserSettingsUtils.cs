/*
 * Declares a lookup that takes a Unity container and an array type. It returns a string and gives
 * a UserSetting through an out parameter.
 */
using Zensaro.Common.Data.Configurations;
using Unity;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface IUserSettingsUtils
    {
        string GetLatestWorkflowForArray(IUnityContainer _container, 
            string arrayType, 
            out UserSetting latestUserSetting);
    }
}
