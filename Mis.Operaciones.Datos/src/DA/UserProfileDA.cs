/*
 * Runs the UserProfile stored procedures with plain ADO.NET, taking only the connection string
 * from the clsSQL that ConnectionFactory hands out. Each method opens its own SqlConnection and
 * SqlCommand inside using blocks with a ten-second command timeout, so no connection or command is
 * shared between calls. Readers are closed in finally blocks, and rows become UserProfile objects
 * through loadUserProfile. Every exception is logged through MyLog and turned into -1, null or
 * false instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BaseDatos;
using System.Data.SqlClient;
using Alpha.Util.Log;
using Mis.Operaciones.Modelo;

namespace Mis.Operaciones.Datos.DA
{
	public class UserProfileDA
	{
		public int UserProfileInsert( UserProfile userprofile){
			try
			{
				clsSQL clsDB = ConnectionFactory.getInstancia.getConnection();
				using (SqlConnection cn= new SqlConnection(clsDB.ConnectionString))
				{
					using (SqlCommand cmd=new SqlCommand())
					{
						cn.Open();
						cmd.Connection=cn;
						cmd.CommandType=CommandType.StoredProcedure;
						cmd.CommandText="SP_UserProfileInsert";
						cmd.CommandTimeout=10;
						SqlParameter param_UserId = cmd.Parameters.Add("@UserId",SqlDbType.Int);
						param_UserId.Direction=ParameterDirection.Output;
						cmd.Parameters.AddWithValue("@UserName",userprofile.UserName);

						SqlParameter param_return=cmd.Parameters.Add("@Return",SqlDbType.Int);
						// The procedure's RETURN status is read through a ReturnValue parameter,
						// which ADO.NET fills once ExecuteNonQuery has finished.
						param_return.Direction=ParameterDirection.ReturnValue;
						cmd.ExecuteNonQuery();
						if (Convert.ToInt32(param_return.Value)>0)
						{
							return -1;
						}else
						{
							userprofile.UserId = Convert.ToInt32(param_UserId.Value);
							return userprofile.UserId;
						}
					}
				}
			}
			catch (Exception ex)
			{
				MyLog.getLog().Error(ex.ToString());
				return -1;
			}
		}

		/// <summary>
		/// Returns the count from ExecuteNonQuery, or -1 after a logged exception. ExecuteNonQuery
		/// itself also gives -1 when the procedure reports no row count, so -1 alone does not prove
		/// failure.
		/// </summary>
		public int UserProfileUpDate(UserProfile userprofile){
			try
			{
				clsSQL clsDB = ConnectionFactory.getInstancia.getConnection();
				using (SqlConnection cn= new SqlConnection(clsDB.ConnectionString))
				{
					using (SqlCommand cmd=new SqlCommand())
					{
						cn.Open();
						cmd.Connection=cn;
						cmd.CommandType=CommandType.StoredProcedure;
						cmd.CommandText="SP_UserProfileUpdate";
						cmd.CommandTimeout=10;
						cmd.Parameters.AddWithValue("@UserId",userprofile.UserId);
						cmd.Parameters.AddWithValue("@UserName",userprofile.UserName);
						return cmd.ExecuteNonQuery();
					}
				}
			}
			catch (Exception ex)
			{
				MyLog.getLog().Error(ex.ToString());
				return -1;
			}
		}

		/// <summary>
		/// Returns an empty list when no row matches and null only after a logged exception, so
		/// callers can tell the two apart.
		/// </summary>
		public List<UserProfile> SelectBy(int userid,string username){
			SqlDataReader dr=null;
			try
			{
				clsSQL clsDB = ConnectionFactory.getInstancia.getConnection();
				using (SqlConnection cn= new SqlConnection(clsDB.ConnectionString))
				{
					using (SqlCommand cmd=new SqlCommand())
					{
						cn.Open();
						List< UserProfile> list=new List<  UserProfile>();
						cmd.Connection=cn;
						cmd.CommandType=CommandType.StoredProcedure;
						cmd.CommandText="SP_UserProfileLoadDynamically";
						cmd.CommandTimeout=10;
						cmd.Parameters.AddWithValue("@UserId",userid);
						cmd.Parameters.AddWithValue("@UserName",username);
						dr=cmd.ExecuteReader();
						while (dr.Read())
						{
							UserProfile  ob_userprofile = new  UserProfile ();
							ob_userprofile =loadUserProfile(dr);
							list.Add(ob_userprofile);
						}
						return list;
						
					}
				}
			}
			catch (Exception ex)
			{
				MyLog.getLog().Error(ex.ToString());
				return null;
			}
			finally{
				// dr is declared outside the using blocks so that this finally can close it even
				// when the reading loop throws.
				if (dr!=null)
				{
					dr.Close();
				}
			}
		}


		/// <summary>
		/// Follows the same reading path as SelectBy but sends no parameters.
		/// </summary>
		public List<UserProfile> SelectAll(){
			SqlDataReader dr=null;
			try
			{
				clsSQL clsDB = ConnectionFactory.getInstancia.getConnection();
				using (SqlConnection cn= new SqlConnection(clsDB.ConnectionString))
				{
					using (SqlCommand cmd=new SqlCommand())
					{
						cn.Open();
						List< UserProfile> list=new List<  UserProfile>();
						cmd.Connection=cn;
						cmd.CommandType=CommandType.StoredProcedure;
						cmd.CommandText="SP_UserProfileLoadAll";
						cmd.CommandTimeout=10;

						dr=cmd.ExecuteReader();
						while (dr.Read())
						{
							UserProfile  ob_userprofile = loadUserProfile(dr);
							list.Add(ob_userprofile);
						}
						return list;

					}
				}
			}
			catch (Exception ex)
			{
				MyLog.getLog().Error(ex.ToString());
				return null;
			}
			finally{
				if (dr!=null)
				{
					dr.Close();
				}
			}
		}
	



		/// <summary>
		/// Returns the count from ExecuteNonQuery, with the same -1 ambiguity as UserProfileUpDate.
		/// </summary>
		public int UserProfileDeleteById(int userid){
			try
			{
				clsSQL clsDB = ConnectionFactory.getInstancia.getConnection();
				using (SqlConnection cn= new SqlConnection(clsDB.ConnectionString))
				{
					using (SqlCommand cmd=new SqlCommand())
					{
						cn.Open();
						cmd.Connection=cn;
						cmd.CommandType=CommandType.StoredProcedure;
						cmd.CommandText="SP_UserProfileDelete";
						cmd.CommandTimeout=10;
						cmd.Parameters.AddWithValue("@UserId",userid);
						return cmd.ExecuteNonQuery();
					}
				}
			}
			catch (Exception ex)
			{
				MyLog.getLog().Error(ex.ToString());
				return -1;
			}
		}

		/// <summary>
		/// Reads only the first row. It returns null both when no row matches and after a logged
		/// exception.
		/// </summary>
		public UserProfile UserProfileSelectById(int userid){
			SqlDataReader dr=null;
			try
			{
				clsSQL clsDB = ConnectionFactory.getInstancia.getConnection();
				using (SqlConnection cn= new SqlConnection(clsDB.ConnectionString))
				{
					using (SqlCommand cmd=new SqlCommand())
					{
						cn.Open();
						cmd.Connection=cn;
						cmd.CommandType=CommandType.StoredProcedure;
						cmd.CommandText="SP_UserProfileLoadByPrimaryKey";
						cmd.CommandTimeout=10;
						cmd.Parameters.AddWithValue("@UserId",userid);
						dr=cmd.ExecuteReader();
						UserProfile ob_userprofile = null;
						if (dr.Read())
						{
							ob_userprofile = loadUserProfile(dr);
							return ob_userprofile;
						}return null;
					}
				}
			}
			catch (Exception ex)
			{
				MyLog.getLog().Error(ex.ToString());
				return null;
			}
			finally{
				if (dr!=null)
				{
					dr.Close();
				}
			}

		}

		/// <summary>
		/// Reuses SP_UserProfileLoadByPrimaryKey and reports true as soon as one row is read,
		/// without building a UserProfile.
		/// </summary>
		public bool ExistById(int userid){
			SqlDataReader dr=null;
			try
			{
				clsSQL clsDB = ConnectionFactory.getInstancia.getConnection();
				using (SqlConnection cn= new SqlConnection(clsDB.ConnectionString))
				{
					using (SqlCommand cmd=new SqlCommand())
					{
						cn.Open();
						cmd.Connection=cn;
						cmd.CommandType=CommandType.StoredProcedure;
						cmd.CommandText="SP_UserProfileLoadByPrimaryKey";
						cmd.CommandTimeout=10;
						cmd.Parameters.AddWithValue("@UserId",userid);
						dr=cmd.ExecuteReader();
						if (dr.Read())
						{
							return true;
						}return false;
					}
				}
			}
			catch (Exception ex)
			{
				MyLog.getLog().Error(ex.ToString());
				// A failed check cannot confirm the row, so it does not report it as existing.
				return false;
			}
			finally{
				if (dr!=null)
				{
					dr.Close();
				}
				
			}
		}
	




		/// <summary>
		/// Expects dr to be positioned on a row by a successful Read. A DBNull column leaves the
		/// matching property at its default; for example, a null UserName stays unset.
		/// </summary>
		public UserProfile loadUserProfile(SqlDataReader dr){
			UserProfile userprofile = new UserProfile();

			if (!Convert.IsDBNull(dr["UserId"]))
				userprofile.UserId = Convert.ToInt32(dr["UserId"]);

			if (!Convert.IsDBNull(dr["UserName"]))
				userprofile.UserName = dr["UserName"].ToString();

			return userprofile;

		}	
}
}
