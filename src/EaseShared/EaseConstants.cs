namespace EaseShared
{
    public static class EaseConstants
    {
        /// <summary>
        /// The kind of database EaseHelper is connected to. The update steps read it to run or
        /// skip their engine-specific statements.
        /// </summary>
        public enum ConnectionType
        {
            MSAccess,
            SQLServer,
            MySql
        }
    }
}
