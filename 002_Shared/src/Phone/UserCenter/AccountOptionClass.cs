/*
 * Holds per-account login options and saves them as JSON through RenvetoFileLogic. Save encrypts
 * the two authentication strings in place, writes the object, then puts the plain values back.
 * Load reads the file and decrypts the same two fields with the same key. Fields marked JsonIgnore
 * exist only at runtime, so after every Load they start again from their initial values.
 * ResetPasswordCount sets the two attempt counters back to those same initial values.
 */
namespace Shared.Phone.UserCenter
{
    public class AccountOptionClass
    {
        public bool FingerprintAuthentication = false;
        public bool DoorUnLockByRemote = false;

        public string PswAuthentication = string.Empty;
        public string GestureAuthentication = string.Empty;

        /// <summary>
        /// Remaining password attempts. JsonIgnore keeps it out of the saved file, so each Load
        /// starts it at 3.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int PasswordInputCount = 3;

        [Newtonsoft.Json.JsonIgnore]
        public int PasswordGestureInputCount = 5;

        [Newtonsoft.Json.JsonIgnore]
        public bool AppCanSignout = false; 

        [Newtonsoft.Json.JsonIgnore]
        public string OldHomeStringId = string.Empty;

        [Newtonsoft.Json.JsonIgnore]
        public string OldAccountId = string.Empty;

        [Newtonsoft.Json.JsonIgnore]
        public string UserPictruePath = string.Empty;

        public void Save()
        {
            try
            {
                string key = "KEY_HERE";
                // The plain values are kept aside because encryption overwrites the live fields.
                // Putting them back after the write means callers keep seeing plain text in
                // memory.
                string backPSW = PswAuthentication;
                PswAuthentication = UserCenterLogic.EncryptPassword(key, PswAuthentication);
                string backGesturePsw = GestureAuthentication;
                GestureAuthentication = UserCenterLogic.EncryptPassword(key, GestureAuthentication);
                RenvetoFileLogic.Current.SaveFileContent(DirNameResourse.AccountOptionFile, this);
                PswAuthentication = backPSW;
                GestureAuthentication = backGesturePsw;
            }
            catch (System.Exception ex)
            {
                RenvetoLogLogic.Current.WriteLog(ex);
            }
        }

        /// <summary>
        /// Returns a new instance rather than filling this one, so callers must use the return
        /// value.
        /// </summary>
        public AccountOptionClass Load()
        {
            string FilePath = DirNameResourse.AccountOptionFile;
            if (!System.IO.File.Exists(FilePath))
            {
                return new AccountOptionClass();
            }

            try
            {
                byte[] btValue = RenvetoFileLogic.Current.ReadFileByteContent(FilePath);
                string value = System.Text.Encoding.UTF8.GetString(btValue);
                // Both fields are decrypted with the same key Save used. An exception while
                // reading, parsing or decrypting is logged, and a fresh default object is returned
                // instead; this includes a null result from DeserializeObject.
                AccountOptionClass option = Newtonsoft.Json.JsonConvert.DeserializeObject<AccountOptionClass>(value);
                string key = "KEY_HERE";
                option.PswAuthentication = UserCenterLogic.DecryptPassword(key, option.PswAuthentication);
                option.GestureAuthentication = UserCenterLogic.DecryptPassword(key, option.GestureAuthentication);
                return option;
            }
            catch (System.Exception ex)
            {
                RenvetoLogLogic.Current.WriteLog(ex);
                return new AccountOptionClass();
            }
        }

        /// <summary>
        /// Both counters return to the values the field declarations give, 3 and 5.
        /// </summary>
        public void ResetPasswordCount()
        {
            PasswordInputCount = 3;
            PasswordGestureInputCount = 5;
        }
    }
}
