// Stand-in for the DevExpress suite (skins and look-and-feel): registration and skin choice are no-ops.
using System.Reflection;

namespace DevExpress.Skins
{
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();
        public static void EnableFormSkins() { }
        public void RegisterAssembly(Assembly assembly) { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register() { }
    }
}
