using System.Data;

namespace EaseShared
{
    public static class DataHelper
    {
        /// <summary>
        /// Deletes the donor's tblDonor row on the given connection. What belongs to the donor goes
        /// with it as the relationships of the database cascade the delete; a relationship without
        /// cascade that still points at the donor makes the delete fail.
        /// </summary>
        public static void DeleteDonorNet(ref int donorID, ref string donorType, ref string fundraisingNumber, ref IDbConnection connection)
        {
            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = "DELETE FROM tblDonor WHERE DonorID = ? AND DonorType = ? AND FundraisingNumber = ?";
                AddParameter(command, donorID);
                AddParameter(command, donorType);
                AddParameter(command, fundraisingNumber);
                command.ExecuteNonQuery();
            }
        }

        private static void AddParameter(IDbCommand command, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}
