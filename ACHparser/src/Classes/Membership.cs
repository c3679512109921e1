/*
 * Keeps the application's user accounts in a DataSet that is loaded lazily from a binary file
 * named memData beside the executable; when the file is absent it is created with one seeded admin
 * row. Passwords are stored as Base64 Rijndael ciphertext built from the static settings below.
 * Because the salt and IV are fixed, a given password always encrypts to the same text, so login
 * and password changes compare ciphertexts instead of decrypting. Lookups go through
 * MembershipData and DataTable.Select on the unique username column, and saveMembershipData writes
 * the whole set back.
 */
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;

namespace ACHparser.Classes
{
	public class Membership
	{
		/// <summary>
		/// Every Encrypt call in this class uses these static values, so changing any of them makes
		/// every stored password stop matching.
		/// </summary>
		public static string passPhrase = "<passphrase>";		// can be any string
		public static string saltValue = "<salt>";		// can be any string
		public static string hashAlgorithm = "SHA1";      	// can be "MD5"
		public static int passwordIterations = 2;        	// can be any number
		public static string initVector = "@1B2c3D4e5F6yj85";    	// must be 16 bytes
		/// <summary>
		/// Key size in bits; the derived key is keySize / 8 = 32 bytes.
		/// </summary>
		public static int keySize = 256;
		/// <summary>
		/// Stays null until the first MembershipData read; saveMembershipData checks this field
		/// directly, so it never triggers a load.
		/// </summary>
		public static DataSet _memData = null;

		public static DataSet MembershipData
		{
			get
			{
				// The result of initMemData is ignored; if it fails before assigning _memData,
				// this returns null and callers indexing Tables[0] throw.
				if (_memData == null)
					initMemData();
				return _memData;
			}
		}

		private static string EscapeFilterValue(string value)
		{
			// Doubles single quotes for a Select filter literal, so O'Neil becomes O''Neil; null
			// stays null and concatenates as empty, giving the filter username=''.
			return value == null ? null : value.Replace("'", "''");
		}
		
		public static string Encrypt(string plainText,
		string passPhrase,string saltValue,string hashAlgorithm,int passwordIterations,string initVector,int keySize)
		{
			byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(initVector);
			byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(saltValue);
			byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
			PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase,saltValueBytes,hashAlgorithm,passwordIterations);
			byte[] keyBytes = password.GetBytes(keySize / 8);
			RijndaelManaged symmetricKey = new RijndaelManaged();
			symmetricKey.Mode = CipherMode.CBC;
			ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes,initVectorBytes);
			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(memoryStream,encryptor,CryptoStreamMode.Write);
			cryptoStream.Write(plainTextBytes,0,plainTextBytes.Length);
			// FlushFinalBlock writes the final padded block: "sa" (2 bytes) pads to one 16-byte
			// block, which is 24 Base64 characters.
			cryptoStream.FlushFinalBlock();
			byte[] cipherTextBytes = memoryStream.ToArray();
			memoryStream.Close();
			cryptoStream.Close();
			string cipherText = Convert.ToBase64String(cipherTextBytes);

			return cipherText;
		}
		public static string Decrypt(string cipherText,
			string passPhrase,string saltValue,string hashAlgorithm,int passwordIterations,string initVector,int keySize)
		{
			byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(initVector);
			byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(saltValue);
			// Throws FormatException if the text is not valid Base64.
			byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
			PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase,saltValueBytes,hashAlgorithm,passwordIterations);
			byte[] keyBytes = password.GetBytes(keySize / 8);
			RijndaelManaged symmetricKey = new RijndaelManaged();
			symmetricKey.Mode = CipherMode.CBC;
			ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes,initVectorBytes);
			MemoryStream memoryStream = new MemoryStream(cipherTextBytes);
			CryptoStream cryptoStream = new CryptoStream(memoryStream,decryptor,CryptoStreamMode.Read);
			// The buffer is sized to the ciphertext because the unpadded plaintext is never
			// longer; decryptedByteCount limits decoding to the bytes actually produced.
			byte[] plainTextBytes = new byte[cipherTextBytes.Length];
			int decryptedByteCount = cryptoStream.Read(plainTextBytes,0,plainTextBytes.Length);
			memoryStream.Close();
			cryptoStream.Close();
			string plainText = System.Text.Encoding.UTF8.GetString(plainTextBytes,0,decryptedByteCount);
			return plainText;
		}

		public static user GetUser(string username, string unencryptedpswd, bool active)
		{
			// The candidate is encrypted so it can be compared with the stored ciphertext without
			// decrypting it.
			string encryptedpswd = Encrypt(unencryptedpswd,passPhrase,saltValue,hashAlgorithm,passwordIterations,initVector,keySize);
			// Username is a unique column, so at most one row matches and rows[0] is that row.
			DataRow[] rows = MembershipData.Tables[0].Select("username='"+EscapeFilterValue(username)+"'");
			if (rows.Length>0)
			{
				user	u	=	new user();
				u.FirstName				=	rows[0]["firstname"].ToString();
				u.LastName				=	rows[0]["lastname"].ToString();
				u.UserName				=	rows[0]["username"].ToString();
				u.encryptedpassword		=	rows[0]["password"].ToString();
				// as gives null when the cell holds DBNull, so unset dates and flags come back as
				// null.
				u.CreateDate			=	rows[0]["created date"] as DateTime?;
				u.DeactivatedBy			=	rows[0]["deactivated by"].ToString();
				u.isActive				=	rows[0]["is active"] as Boolean?;
				u.isAdmin				=	rows[0]["is admin"] as Boolean?;
				u.LastLoginDate			=	rows[0]["last login date"] as DateTime?;

				// ignore active
				if (u.isActive!=null && u.isActive.Value && u.encryptedpassword.Trim()==encryptedpswd.Trim())
				{
					return u;
				}
			}
			// Returns null for an unknown username, a null or false is-active flag, or a password
			// whose ciphertext differs after trimming.
			return null;
		}

		public static bool UpdatePassword(string userName, string unencryptedPassword)
		{
			string encryptedpswd = Encrypt(unencryptedPassword,passPhrase,saltValue,hashAlgorithm,passwordIterations,initVector,keySize);
			DataRow[] rows = MembershipData.Tables[0].Select("username='"+EscapeFilterValue(userName)+"'");
			if (rows.Length>0)
			{
				int	index	=	MembershipData.Tables[0].Rows.IndexOf(rows[0]);
				string storedPassword	=	MembershipData.Tables[0].Rows[index]["password"].ToString().Trim();
				// An unchanged password returns false without saving or logging.
				if (storedPassword!=encryptedpswd)
				{
					MembershipData.Tables[0].Rows[index]["password"] = encryptedpswd;
					if (!saveMembershipData())
					{
						// Restores the old value after a failed save, so memory and file stay in
						// step.
						MembershipData.Tables[0].Rows[index]["password"] = storedPassword;
						return false;
					}
					// The audit entry is attributed to Form1._LoginUser, which may differ from the
					// account being changed.
					AuditLogMgr.LogEntry(Form1._LoginUser,AuditLogAction.ChangedPassword,DateTime.Now,"Changed Password");
					return true;
				}
				
			}
			return false;
		}
		/// <summary>
		/// Behaves like the string overload keyed on u.UserName; u itself is not updated, so
		/// u.encryptedpassword keeps the old ciphertext.
		/// </summary>
		public static bool UpdatePassword(user u, string unencryptedPassword)
		{
			string encryptedpswd = Encrypt(unencryptedPassword,passPhrase,saltValue,hashAlgorithm,passwordIterations,initVector,keySize);
			DataRow[] rows = MembershipData.Tables[0].Select("username='"+EscapeFilterValue(u.UserName)+"'");
			if (rows.Length>0)
			{
				int	index	=	MembershipData.Tables[0].Rows.IndexOf(rows[0]);
				string storedPassword	=	MembershipData.Tables[0].Rows[index]["password"].ToString().Trim();
				if (storedPassword!=encryptedpswd)
				{
					MembershipData.Tables[0].Rows[index]["password"] = encryptedpswd;
					if (!saveMembershipData())
					{
						MembershipData.Tables[0].Rows[index]["password"] = storedPassword;
						return false;
					}
					AuditLogMgr.LogEntry(Form1._LoginUser,AuditLogAction.ChangedPassword,DateTime.Now,"Changed Password");
					return true;
				}
				
			}
			return false;
		}

		private static bool initMemData()
		{
			if (!File.Exists(Application.StartupPath+"/memData"))
			{
				try
				{
					DataSet listDs	=	new DataSet();
					DataTable dt		=	 new DataTable();
					dt.Columns.Add("firstname", typeof(string));	
					dt.Columns.Add("lastname", typeof(string));	
					DataColumn username	=	new DataColumn("username", typeof(string));
					// Unique rejects a second row with the same username and keeps Select lookups
					// to one row.
					username.Unique		=	true;
					dt.Columns.Add(username);
					dt.Columns.Add("password", typeof(string));	
					dt.Columns.Add("is active", typeof(bool));	
					dt.Columns.Add("last login date", typeof(DateTime));	
					dt.Columns.Add("created by", typeof(string));
					dt.Columns.Add("created date", typeof(DateTime));
					dt.Columns.Add("is admin", typeof(bool));
					dt.Columns.Add("deactivated by", typeof(string));
					DataRow dr	=	dt.NewRow();
					// Seeds an active admin account whose username and password are both sa.
					dr["username"]			=	"sa";
					dr["password"]			=	Encrypt("sa",passPhrase,saltValue,hashAlgorithm,passwordIterations,initVector,keySize);
					dr["created by"]		=	"system";
					dr["created date"]		=	DateTime.Now;
					dr["is active"]			=	true;
					dr["is admin"]			=	true;
					dr["firstname"]			=	"admin";
					dr["lastname"]			=	"user";
					dt.Rows.Add(dr);
					listDs.Tables.Add(dt);
					// Assigned before the file is written, so the in-memory set is usable even if
					// the write fails, and the lazy getter does not retry.
					_memData = listDs;

					listDs.RemotingFormat = SerializationFormat.Binary;
					BinaryFormatter f	=	new BinaryFormatter();
					using( Stream s1=new FileStream(Application.StartupPath+"/memData",FileMode.Create)) 
					{
						f.Serialize(s1,listDs);
						s1.Flush();
						s1.Close();
						return true;
					}
				}
				catch (Exception ex)
				{
					// After a failure this returns false; _memData may already hold the seeded
					// set.
					MessageBox.Show("The user data file could not be created: " + ex.Message);
				}
				return false;
			}
			using (Stream s=new FileStream(Application.StartupPath+"/memData",FileMode.Open,FileAccess.Read,FileShare.Read))
			{
				BinaryFormatter f	=	new BinaryFormatter();
				// Reading goes through DataSetBinder with this binder attached, rather than a
				// plain Deserialize call.
				f.Binder = new DataSetBinder();
				s.Position = 0;
				_memData = (DataSet)DataSetBinder.Deserialize(f, s);
				s.Close();
				return true;
			}
		}

		/// <summary>
		/// Returns false when nothing is loaded or when any exception occurs while writing.
		/// </summary>
		public static bool saveMembershipData()
		{
			if (_memData!=null)
			{
				try
				{
					// A copy is serialized, so the live set and its row states are not touched.
					DataSet memDataCopy		=	MembershipData.Copy();
					memDataCopy.RemotingFormat = SerializationFormat.Binary;
					// serialize the dataset so it's not visible standalone
					BinaryFormatter f	=	new BinaryFormatter();
					// FileMode.Create truncates an existing file, replacing its contents.
					using( Stream s=new FileStream(Application.StartupPath+"/memData",FileMode.Create)) 
					{
						f.Serialize(s,memDataCopy);
						s.Flush();
						s.Close();
						return true;
					}
				}
				catch (Exception)
				{
				}
			}
			return false;
		}

		/// <summary>
		/// Only the in-memory row changes; the date reaches the file only when saveMembershipData
		/// runs later. Returns false when no row matches.
		/// </summary>
		public static bool setLastLoginDate(user u, DateTime date)
		{
			try
			{
				DataTable dt = MembershipData.Tables[0];
			}
			catch (Exception)
			{

			}
			DataRow[] rows = MembershipData.Tables[0].Select("username='"+EscapeFilterValue(u.UserName)+"'");
			if (rows.Length>0)
			{
				int	index	=	MembershipData.Tables[0].Rows.IndexOf(rows[0]);
				MembershipData.Tables[0].Rows[index]["last login date"] = date;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Same as the user overload, keyed by the given name.
		/// </summary>
		public static bool setLastLoginDate(string  userName, DateTime date)
		{
			try
			{
				DataTable dt = MembershipData.Tables[0];
			}
			catch (Exception)
			{

			}
			DataRow[] rows = MembershipData.Tables[0].Select("username='"+EscapeFilterValue(userName)+"'");
			if (rows.Length>0)
			{
				int	index	=	MembershipData.Tables[0].Rows.IndexOf(rows[0]);
				MembershipData.Tables[0].Rows[index]["last login date"] = date;
				return true;
			}
			return false;
		}
	}
}
