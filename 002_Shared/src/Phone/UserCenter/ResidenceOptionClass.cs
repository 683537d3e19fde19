/*
 * Stores home-level options in a JSON file. Save writes only SafetyShortcut, since the alarm
 * message limits and page indexes are JsonIgnore and return to their initial values on every Load.
 * Load returns a new default object when the file is missing, when parsing gives null, or when
 * reading or parsing throws.
 */
namespace Shared.Phone.UserCenter
{
    public class ResidenceOptionClass
    {
        public bool SafetyShortcut = false;


        [Newtonsoft.Json.JsonIgnore]
        public int SafetyOnedayMaxAlarmMsgCount = 50;

        [Newtonsoft.Json.JsonIgnore]
        public int SafetyMaxAlarmMsgDay = 5;


        [Newtonsoft.Json.JsonIgnore]
        public int DoorLockOnedayMaxAlarmMsgCount = 200;

        [Newtonsoft.Json.JsonIgnore]
        public int DoorLockMaxAlarmMsgDay = 5;


        [Newtonsoft.Json.JsonIgnore]
        public int HomeMainPageSwitchIndex = 1;

        [Newtonsoft.Json.JsonIgnore]
        public int CategoryPageSwitchIndex = 0;


        public void Save()
        {
            RenvetoFileLogic.Current.SaveFileContent(DirNameResourse.ResidenceOptionFile, this);
        }

        /// <summary>
        /// Returns a new instance; this object is left unchanged.
        /// </summary>
        public ResidenceOptionClass Load()
        {
            string FilePath = DirNameResourse.ResidenceOptionFile;
            if (!System.IO.File.Exists(FilePath))
            {
                return new ResidenceOptionClass();
            }

            try
            {
                byte[] btValue = RenvetoFileLogic.Current.ReadFileByteContent(FilePath);
                string value = System.Text.Encoding.UTF8.GetString(btValue);
                ResidenceOptionClass option = Newtonsoft.Json.JsonConvert.DeserializeObject<ResidenceOptionClass>(value);
                // DeserializeObject can return null, for example for empty content, so a default
                // object is used in that case.
                return option ?? new ResidenceOptionClass();
            }
            catch (System.Exception ex)
            {
                RenvetoLogLogic.Current.WriteLog(ex);
                return new ResidenceOptionClass();
            }
        }
    }
}
