/*
 * Holds one account's fields as copied from a membership row by Membership.GetUser, plus a
 * one-line text of its name fields.
 */
using System;
using System.Text;

namespace ACHparser.Classes
{
	public class user
	{
		public string			UserName;
		public string			encryptedpassword;
		public DateTime?		LastLoginDate;
		public DateTime?		CreateDate;
		public string			FirstName;
		public string			LastName;
		public Boolean?			isActive;
		public string			DeactivatedBy;
		public string GetShortDesc()
		{
			StringBuilder sb = new StringBuilder();
		
			sb.Append(" UserName: [" + UserName + "] " + "FirstName: [" + FirstName + "] " + "LastName: [" + LastName + "] ");
			return sb.ToString();
		}

		/// <summary>
		/// Defaults to false, but GetUser sets it to null when the stored cell is DBNull.
		/// </summary>
		public Boolean? isAdmin	=	false;
	}
}
