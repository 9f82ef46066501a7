/*
 * Exposes three shared manager references as static fields, null until assigned elsewhere.
 */
namespace ValreFen
{
    public static class FBEngine
    {
        public static ControllerManager controllerManager;
        public static PlayerManager playerManager;
        public static DataManager dataManager;
    }
}
