/*
 * Carries a login type, login id, account name, OS type and account serial number.
 */
using UnityEngine;

using Common;
using design;


#region EtcStructure

public class LoginSaveData
{
    public EAccountLoginType login_type;
    public string login_id;
    public string account_name;
    public EAccountLoginOSType login_os_type;
    public long account_serial_no;
}

#endregion
