/*
 * ADO.NET helper used by every DAL class: each query method opens a new SqlConnection from the
 * "Conn_TestOnline" connection string, builds a command, runs it, then closes and disposes the
 * connection in finally. There are two error styles. Methods that return DataTable or DataSet
 * rethrow command errors. Methods that return string or object catch them and return ex.Message
 * instead, return "OK" on success, and return "FALSE" or null when the connection cannot open.
 * OpenConnection swallows open failures, so a failed open gives an empty result rather than an
 * exception. Calls on one instance must not overlap, because each open replaces the shared Conn
 * field that the finally blocks close.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace NDAL
{
    public class clsDataAccess
    {
        /// <summary>
        /// Conn holds the connection made by the latest OpenConnection call, and every method's
        /// finally block closes it.
        /// </summary>
        private SqlConnection Conn;
        /// <summary>
        /// This field is read when the instance is constructed. If the config has no entry with
        /// this name, ConnectionStrings returns null and construction throws
        /// NullReferenceException.
        /// </summary>
        public string strConn = ConfigurationManager.ConnectionStrings["Conn_TestOnline"].ConnectionString;
        /// <summary>
        /// Returns true only when Open succeeds. Any exception, including a malformed connection
        /// string, is swallowed and reported as false.
        /// </summary>
        public bool OpenConnection()
        {
            bool rVal = false;
            try
            {
                // Conn is assigned before Open, so after a failed Open it holds the new closed
                // connection, and the finally blocks skip closing it.
                Conn = new SqlConnection(strConn);
                Conn.Open();
                rVal = true;
            }
            catch
            {
                rVal = false;
            }
            return rVal;
        }

        #region GetDataTable
        /// <summary>
        /// A failed open yields an empty DataTable; a failed command throws to the caller.
        /// </summary>
        public DataTable GetDataTable(string strSQL, CommandType cmdType)
        {
            DataTable dtbl = new DataTable();
            SqlCommand dcmd;
            SqlDataAdapter adpt;
            try
            {
                if (OpenConnection() == true)
                {
                    dcmd = new SqlCommand();
                    dcmd.CommandText = strSQL;
                    dcmd.CommandType = cmdType;
                    dcmd.CommandTimeout = 1200; //Timeout 20 min
                    dcmd.Connection = Conn;
                    adpt = new SqlDataAdapter(dcmd);
                    // Fill(DataTable) keeps only the first result set the command returns.
                    adpt.Fill(dtbl);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // Only a connection that is not Closed is closed and disposed, and after a failed
                // open Conn is already Closed.
                if (Conn.State != ConnectionState.Closed)
                {
                    Conn.Close();
                    Conn.Dispose();
                }
            }
            return dtbl;
        }
        /// <summary>
        /// strPara and objValues are matched by index and must have the same length; a shorter
        /// objValues throws.
        /// </summary>
        public DataTable GetDataTable(string strSQL, string[] strPara, object[] objValues, CommandType cmdType)
        {
            DataTable dtbl = new DataTable();
            SqlCommand dcmd;
            SqlParameter strParameter;
            SqlDataAdapter adpt;
            try
            {
                if (OpenConnection() == true)
                {
                    dcmd = new SqlCommand();
                    dcmd.CommandText = strSQL;
                    dcmd.CommandType = cmdType;
                    dcmd.CommandTimeout = 1200; //Timeout 20 min
                    dcmd.Connection = Conn;
                    // The loop is bounded by strPara, so extra entries in objValues are ignored. A
                    // null strPara throws NullReferenceException, which is rethrown.
                    for (int i = 0; i <= strPara.Length - 1; i++)
                    {
                        // Values go in as objects, so the parameter type is inferred from the .NET
                        // type; a null value is sent as DBNull.
                        strParameter = new SqlParameter(strPara[i], objValues[i] ?? DBNull.Value);
                        dcmd.Parameters.Add(strParameter);
                    }
                    adpt = new SqlDataAdapter(dcmd);
                    adpt.Fill(dtbl);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (Conn.State != ConnectionState.Closed)
                {
                    Conn.Close();
                    Conn.Dispose();
                }
            }
            return dtbl;
        }
        #endregion
        #region GetDataSet
        public DataSet GetDataSet(string strSQL, CommandType cmdType)
        {
            DataSet ds = new DataSet();
            SqlCommand dcmd;
            SqlDataAdapter adpt;
            try
            {
                if (OpenConnection() == true)
                {
                    dcmd = new SqlCommand();
                    dcmd.CommandText = strSQL;
                    dcmd.CommandType = cmdType;
                    dcmd.CommandTimeout = 1200; //Timeout 20 min
                    dcmd.Connection = Conn;
                    adpt = new SqlDataAdapter(dcmd);
                    // Fill(DataSet) adds one table per result set, named Table, Table1, Table2,
                    // and so on.
                    adpt.Fill(ds);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (Conn.State != ConnectionState.Closed)
                {
                    Conn.Close();
                    Conn.Dispose();
                }
            }
            return ds;
        }
        /// <summary>
        /// Status-returning variant for inline SQL text. SqlDataAdapter(string, connection) builds
        /// a Text command with the default 30-second timeout, not the 1200 seconds used elsewhere.
        /// </summary>
        public string GetDataSet(string strSQL, DataSet DS)
        {
            string sRes = "FALSE";
            SqlDataAdapter adpt;
            try
            {
                if (OpenConnection() == true)
                {
                    adpt = new SqlDataAdapter(strSQL, Conn);
                    // Clear removes the rows of every table but keeps the tables and their schema,
                    // so a refill replaces old data instead of appending to it.
                    DS.Clear();
                    adpt.Fill(DS);
                    sRes = "OK";
                }
            }
            catch (System.Exception ex)
            {
                sRes = ex.Message;
            }
            finally
            {
                if (Conn.State != ConnectionState.Closed)
                {
                    Conn.Close();
                    Conn.Dispose();
                }
            }
            return sRes;
        }
        public string GetDataSet(string strSQL, DataSet DS, string tbName)
        {
            string sRes = "FALSE";
            SqlDataAdapter adpt;
            try
            {
                if (OpenConnection() == true)
                {
                    adpt = new SqlDataAdapter(strSQL, Conn);
                    DS.Clear();
                    // The first result set goes into the table named tbName, and any further
                    // result sets go into tbName1, tbName2, and so on.
                    adpt.Fill(DS, tbName);
                    sRes = "OK";
                }
            }
            catch (System.Exception ex)
            {
                sRes = ex.Message;
            }
            finally
            {
                if (Conn.State != ConnectionState.Closed)
                {
                    Conn.Close();
                    Conn.Dispose();
                }
            }
            return sRes;
        }
        /// <summary>
        /// This is the parameterized overload the DAL classes use for their DataSet reads. An empty
        /// DataSet means the connection did not open.
        /// </summary>
        public DataSet GetDataSet(string strSQL, string[] strPara, object[] objValues, CommandType cmdType)
        {
            DataSet ds = new DataSet();
            SqlCommand dcmd;
            SqlParameter strParameter;
            SqlDataAdapter adpt;
            try
            {
                if (OpenConnection() == true)
                {
                    dcmd = new SqlCommand();
                    dcmd.CommandText = strSQL;
                    dcmd.CommandType = cmdType;
                    dcmd.CommandTimeout = 1200;
                    dcmd.Connection = Conn;
                    for (int i = 0; i <= strPara.Length - 1; i++)
                    {
                        // Values go in as objects, so the parameter type is inferred from the .NET
                        // type; a null value is sent as DBNull.
                        strParameter = new SqlParameter(strPara[i], objValues[i] ?? DBNull.Value);
                        dcmd.Parameters.Add(strParameter);
                    }
                    adpt = new SqlDataAdapter(dcmd);
                    adpt.Fill(ds);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (Conn.State != ConnectionState.Closed)
                {
                    Conn.Close();
                    Conn.Dispose();
                }
            }
            return ds;
        }
        /// <summary>
        /// Unlike the overload taking tbName, this one does not clear DS. Filling the same table
        /// again appends rows, or updates matching rows if the table has a primary key.
        /// </summary>
        public string GetDataSet(string strSQL, string[] strPara, object[] objValues, CommandType cmdType, DataSet DS, string strTableName)
        {
            string dsRes = "FALSE";
            SqlCommand dcmd;
            SqlParameter strParameter;
            SqlDataAdapter adpt;
            try
            {
                if (OpenConnection() == true)
                {
                    dcmd = new SqlCommand();
                    dcmd.CommandText = strSQL;
                    dcmd.CommandType = cmdType;
                    dcmd.CommandTimeout = 1200;
                    dcmd.Connection = Conn;
                    for (int i = 0; i <= strPara.Length - 1; i++)
                    {
                        strParameter = new SqlParameter(strPara[i], objValues[i] ?? DBNull.Value);
                        dcmd.Parameters.Add(strParameter);
                    }
                    adpt = new SqlDataAdapter(dcmd);
                    adpt.Fill(DS, strTableName);
                    dsRes = "OK";
                }
            }
            catch (System.Exception ex)
            {
                dsRes = ex.Message;
            }
            finally
            {
                if (Conn.State != ConnectionState.Closed)
                {
                    Conn.Close();
                    Conn.Dispose();
                }
            }
            return dsRes;
        }
        #endregion
        #region GetScalar
        public object GetScalar(string strSQL, CommandType cmdType)
        {
            object rVal = null;
            SqlCommand dcmd;
            try
            {
                if (OpenConnection() == true)
                {
                    dcmd = new SqlCommand();
                    dcmd.CommandText = strSQL;
                    dcmd.CommandType = cmdType;
                    dcmd.CommandTimeout = 1200; //Timeout 20 min
                    dcmd.Connection = Conn;
                    // ExecuteScalar returns the first column of the first row: null if there are
                    // no rows, and DBNull if that cell is NULL.
                    rVal = dcmd.ExecuteScalar();
                }
            }
            catch (System.Exception ex)
            {
                // The message text is returned in place of the value, so the result is a string
                // whenever the command fails.
                rVal = ex.Message;
            }
            finally
            {
                if (Conn.State != ConnectionState.Closed)
                {
                    Conn.Close();
                    Conn.Dispose();
                }
            }
            return rVal;
        }
        /// <summary>
        /// This is the parameterized scalar call the DAL writes use. It returns null when the
        /// connection does not open, the scalar on success, and the exception message text on
        /// failure.
        /// </summary>
        public object GetScalar(string strSQL, string[] strPara, object[] objValues, CommandType cmdType)
        {
            object rVal = null;
            SqlCommand dcmd;
            SqlParameter strParameter;
            try
            {
                if (OpenConnection() == true)
                {
                    dcmd = new SqlCommand();
                    dcmd.CommandText = strSQL;
                    dcmd.CommandType = cmdType;
                    dcmd.CommandTimeout = 1200; //Timeout 20 min
                    dcmd.Connection = Conn;
                    for (int i = 0; i <= strPara.Length - 1; i++)
                    {
                        strParameter = new SqlParameter(strPara[i], objValues[i] ?? DBNull.Value);
                        dcmd.Parameters.Add(strParameter);
                    }
                    rVal = dcmd.ExecuteScalar();
                }
            }
            catch (System.Exception ex)
            {
                rVal = ex.Message;
            }
            finally
            {
                if (Conn.State != ConnectionState.Closed)
                {
                    Conn.Close();
                    Conn.Dispose();
                }
            }
            return rVal;
        }
        #endregion
        #region DataUpdate
        /// <summary>
        /// ExecuteNonQuery's affected-row count is discarded, so "OK" only means the command
        /// finished without an exception.
        /// </summary>
        public string DataExecute(string strSQL, CommandType cmdType)
        {
            string sRes = "FALSE";
            SqlCommand dcmd;
            try
            {
                if (OpenConnection() == true)
                {
                    dcmd = new SqlCommand();
                    dcmd.CommandText = strSQL;
                    dcmd.CommandType = cmdType;
                    dcmd.CommandTimeout = 1200; //Timeout 20 min
                    dcmd.Connection = Conn;
                    dcmd.ExecuteNonQuery();
                    sRes = "OK";
                }
            }
            catch (System.Exception ex)
            {
                sRes = ex.Message;
            }
            finally
            {
                if (Conn.State != ConnectionState.Closed)
                {
                    Conn.Close();
                    Conn.Dispose();
                }
            }
            return sRes;
        }
        /// <summary>
        /// This is the same as the text-only overload, but with parameters paired by index as in
        /// the other parameterized methods.
        /// </summary>
        public string DataExecute(string strSQL, string[] strPara, object[] objValues, CommandType cmdType)
        {

            string sRes = "FALSE";
            try
            {
                if (OpenConnection() == true)
                {
                    SqlCommand dcmd = new SqlCommand();
                    dcmd.CommandText = strSQL;
                    dcmd.CommandType = cmdType;
                    dcmd.CommandTimeout = 1200; //Timeout 20 min
                    dcmd.Connection = Conn;
                    for (int i = 0; i <= strPara.Length - 1; i++)
                    {
                        SqlParameter strParameter = new SqlParameter(strPara[i], objValues[i] ?? DBNull.Value);
                        dcmd.Parameters.Add(strParameter);
                    }
                    dcmd.ExecuteNonQuery();
                    sRes = "OK";
                }
            }
            catch (System.Exception ex)
            {
                sRes = ex.Message;
            }
            finally
            {
                // This block closes and disposes without a state check, and Close on a connection
                // that is already closed does nothing.
                Conn.Close();
                Conn.Dispose();
            }
            return sRes;
        }
        #endregion
        #region FormatDataTable
        /// <summary>
        /// Copies dtSource into dtResult by position, so colSource[j] maps to colResult[j]. If the
        /// lengths differ or the source is empty, nothing happens; an error is passed on to the
        /// caller, and rows added before it remain.
        /// </summary>
        public void FillDataTable(DataTable dtSource, DataTable dtResult, string[] colSource, string[] colResult)
        {
            try
            {
                if (colSource.Length == colResult.Length)
                {
                    if (dtSource.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtSource.Rows.Count; i++)
                        {
                            DataRow dr = dtResult.NewRow();
                            for (int j = 0; j < colSource.Length; j++)
                            {
                                // For example, with colSource {"A","B"} and colResult {"X","Y"},
                                // each source row's A goes into X and its B into Y. Other columns
                                // in dtResult keep their default values, which is DBNull unless a
                                // DefaultValue is set.
                                dr[colResult[j]] = dtSource.Rows[i][colSource[j]];
                            }
                            dtResult.Rows.Add(dr);
                        }
                        // AcceptChanges marks the added rows as Unchanged, so a later
                        // DataAdapter.Update will not insert them.
                        dtResult.AcceptChanges();
                    }
                }
            }
            catch
            { throw; }
        }
        /// <summary>
        /// Returns a new DataTable that copies only the rows matching rowFilter, written in
        /// DataView expression syntax such as "Col = 5", and dtSource is left unchanged. An empty
        /// filter keeps all rows, and an invalid expression throws when RowFilter is assigned.
        /// </summary>
        public DataTable GetDataTable(DataTable dtSource, string rowFilter)
        {
            DataView v = new DataView(dtSource);
            v.RowFilter = rowFilter;
            return v.ToTable();
        }
        #endregion
    }
}
