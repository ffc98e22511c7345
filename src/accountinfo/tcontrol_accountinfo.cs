/*
 * Holds login-related account records as plain serializable classes. Unlike the per-account
 * tables, they do not derive from Api.Property, so they have no key or token. Clone copies a
 * leading set of fields into a new instance and leaves the rest at their defaults.
 */
using System;
using Api;
using Common;

#pragma warning disable 162


namespace accountinfo
{
	[Serializable]
	public class tbl_account_info
	{
		public Int64 account_id;
		public byte shard_id;
		public string device_id;
		public byte platform;
		public string account_token;
		public string password;
		public Int32 relation;
		public System.DateTime last_login_time;
		public byte is_cheater;
		public byte is_valid;
		public string email;
		public string nickname;
		public System.DateTime create_time;
		/// <summary>
		/// serial_no returns a reference to account_id and can be assigned, whereas
		/// account_serial_no returns a copy and is read-only.
		/// </summary>
		public ref Int64 serial_no { get { return ref account_id; } }
		public Int64 account_serial_no { get { return account_id; } }
		public byte login_type, login_os_type, ban_type, auth_level;
		public string login_id, facebook_id, account_name, push_id, photo_url;
		public System.DateTime ban_until;

		public tbl_account_info()
		{
		}

		/// <summary>
		/// login_type through ban_until are not copied.
		/// </summary>
		public tbl_account_info Clone()
		{
			return new tbl_account_info
			{
				account_id = this.account_id,
				shard_id = this.shard_id,
				device_id = this.device_id,
				platform = this.platform,
				account_token = this.account_token,
				password = this.password,
				relation = this.relation,
				last_login_time = this.last_login_time,
				is_cheater = this.is_cheater,
				is_valid = this.is_valid,
				email = this.email,
				nickname = this.nickname,
				create_time = this.create_time,
			};
		}
	}

	[Serializable]
	public class tbl_login
	{
		public Int64 account_id;
		public Int32 shard_id;
		public string device_id;
		public string account_token;
		public System.DateTime login_time;
		/// <summary>
		/// serial_no and server_id alias account_id and shard_id. Clone leaves otp and ip unset.
		/// </summary>
		public ref Int64 serial_no { get { return ref account_id; } }
		public ref Int32 server_id { get { return ref shard_id; } }
		public string otp, ip;

		public tbl_login()
		{
		}

		public tbl_login Clone()
		{
			return new tbl_login
			{
				account_id = this.account_id,
				shard_id = this.shard_id,
				device_id = this.device_id,
				account_token = this.account_token,
				login_time = this.login_time,
			};
		}
	}
}
