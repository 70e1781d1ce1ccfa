/*
 * Exposes fixed strings as read-only static properties: four operation names, the "OK" and "FALSE"
 * texts that clsDataAccess's status-returning methods also produce, "ALL", and an empty string.
 */
namespace EVTAFEN
{
    public static class actionFlag
    {
        public static string insert { get { return "insert"; } }
        public static string update { get { return "update"; } }
        public static string delete { get { return "delete"; } }
        public static string select { get { return "select"; } }
        public static string resultOK { get { return "OK"; } }
        public static string resultFALSE { get { return "FALSE"; } }
        public static string valueALL { get { return "ALL"; } }
        public static string valueEMPTY { get { return ""; } }
    }
}
