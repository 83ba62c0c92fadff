/*
 * Static helpers that pass queries on to the static query methods of BD and return their results;
 * the private constructor keeps the class from being instantiated. Each catch block rethrows the
 * exception it caught, so errors still reach the caller.
 */
using System;
using System.Data;
using FENLETEC.DB;

namespace FENLETEC.Classes.DataBase
{
    public sealed class DataBaseEx
    {
        private DataBaseEx()
        {}

        public static DataSet[] QueryDs(FENLETEC.DataBase.Queries queries)
        {
            try
            {
                return FENLETEC.DB.BD.SExQueryDSs(queries);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public static DataSet[] QueryDs(string[] queries)
        {
            try
            {
                return FENLETEC.DB.BD.SExQueryDSs(new FENLETEC.DataBase.Queries(queries));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public static DataSet QueryDs(string query)
        {
            try
            {
                return FENLETEC.DB.BD.SExQueryDS(query);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Returns the first column of the first row as text, or an empty string when the query
        /// yields no rows; a count query returning 3, for example, gives "3".
        /// </summary>
        public static string QueryStr(string query)
        {
            try
            {
                DataTable dt = FENLETEC.DB.BD.SExQueryDT(query);
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0][0].ToString();
                }
                return "";
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
