/*
 * Runs the add-in's stored procedures on the console's Firebird database. Each public method opens
 * its own connection from BCAddin.strConnectionString, and getCommand builds the command: "SELECT
 * * FROM" for procedures read as rows, "EXECUTE PROCEDURE" for the others. The reader method hands
 * its connection to the reader it returns, while the other methods close their connection before
 * returning.
 */
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace VeldeRel
{
    /// <summary>
    /// Runs the add-in's stored procedures on the console's Firebird database. The rows of the
    /// cwDataTable are bound, in their order, to the procedure's inputs.
    /// </summary>
    public class cwDB
    {
        /// <summary>
        /// Returns an open reader over the procedure's rows; closing it closes its connection.
        /// </summary>
        public FbDataReader SearchStoredProcedureReader(string strProcedure, cwDataTable dtParams)
        {
            FbConnection objConnection = new FbConnection(BCAddin.strConnectionString);
            try
            {
                objConnection.Open();
                return getCommand(objConnection, "SELECT * FROM ", strProcedure, dtParams).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // The connection is disposed only when opening or executing fails. On success the
                // reader owns it through CloseConnection, so the caller must close the reader.
                objConnection.Dispose();
                throw;
            }
        }

        public DataSet SearchStoredProcedure(string strProcedure, cwDataTable dtParams)
        {
            DataSet dsResult = new DataSet();
            using (FbConnection objConnection = new FbConnection(BCAddin.strConnectionString))
            using (FbDataAdapter objAdapter = new FbDataAdapter(getCommand(objConnection, "SELECT * FROM ", strProcedure, dtParams)))
            {
                // Fill opens the closed connection itself and closes it again afterwards, which is
                // why there is no Open call here.
                objAdapter.Fill(dsResult);
            }
            return dsResult;
        }

        public void ExecuteStoredProcedure(string strProcedure, cwDataTable dtParams)
        {
            using (FbConnection objConnection = new FbConnection(BCAddin.strConnectionString))
            {
                objConnection.Open();
                getCommand(objConnection, "EXECUTE PROCEDURE ", strProcedure, dtParams).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first output of the procedure.
        /// </summary>
        public object ExecuteStoredProcedureScalar(string strProcedure, cwDataTable dtParams)
        {
            using (FbConnection objConnection = new FbConnection(BCAddin.strConnectionString))
            {
                objConnection.Open();
                // ExecuteScalar gives the first column of the first row, and that column holds the
                // procedure's first output.
                return getCommand(objConnection, "EXECUTE PROCEDURE ", strProcedure, dtParams).ExecuteScalar();
            }
        }

        private static FbCommand getCommand(FbConnection objConnection, string strVerb, string strProcedure, cwDataTable dtParams)
        {
            FbCommand objCommand = new FbCommand();
            objCommand.Connection = objConnection;
            string strInputs = "";
            // Inputs bind by position. For example, rows with Value 5 and "x" give "NAME(@P0,
            // @P1)", with @P0 = 5 and @P1 = "x". Every row needs a "Value" column.
            for (int intIndex = 0; intIndex < dtParams.Rows.Count; intIndex++)
            {
                string strName = "@P" + intIndex;
                strInputs += (intIndex == 0 ? "" : ", ") + strName;
                objCommand.Parameters.AddWithValue(strName, dtParams.Rows[intIndex]["Value"]);
            }
            // With no rows no parentheses are added, so the text is just "EXECUTE PROCEDURE NAME".
            objCommand.CommandText = strVerb + strProcedure + (strInputs == "" ? "" : "(" + strInputs + ")");
            return objCommand;
        }
    }
}
