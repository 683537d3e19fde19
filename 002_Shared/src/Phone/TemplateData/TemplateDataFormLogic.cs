/*
 * Shows a bottom picker of locally saved templates and reports the chosen one.
 * ShowBottomSelectTemplateForm reads all local template infos and keeps those whose file name
 * splits into four underscore parts. It builds a date-time label from the last two parts,
 * preselects the current file, and calls finishEvent with the chosen model name and file name.
 */
using System;
using System.Collections.Generic;



namespace Shared.Phone.TemplateData
{
    public class TemplateDataFormLogic
    {
        private static TemplateDataFormLogic m_Current = null;
        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static TemplateDataFormLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new TemplateDataFormLogic();
                }
                return m_Current;
            }
        }
        public void ShowBottomSelectTemplateForm(string nowSelectFile, Action<string, string> finishEvent)
        {
            List<LocalModelBaseInfo> listLocal = TemplateCommonLogic.Current.GetLocalAllModelList();
            // No form is opened when nothing is saved, and finishEvent is not called in that case.
            if (listLocal.Count == 0)
            {
                RenvetoMessageLogic.Current.ShowMassage(UserCenter.ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.NotHadTemplateDataToSelect), null, null);
                return;
            }

            HashSet<string> hashName = new HashSet<string>();
            List<string> listText1 = new List<string>();
            List<string> listText2 = new List<string>();
            List<string> listFile = new List<string>();

            int index = -1;
            for (int i = 0; i < listLocal.Count; ++i)
            {
                string[] nameStringList = listLocal[i].FileName.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);

                // Names with any other number of parts are skipped, which keeps listText1,
                // listText2 and listFile the same length and in step.
                if (nameStringList.Length == 4)
                {
                    listText1.Add(listLocal[i].ModelName);
                    listFile.Add(listLocal[i].FileName);

                    // The third part needs at least 8 characters and the fourth at least 4: the
                    // parts "12345678" and "9876" give the label "1234.56.78 98:76".
                    string dataString = nameStringList[2].Substring(0, 4) + ".";
                    dataString += nameStringList[2].Substring(4, 2) + ".";
                    dataString += nameStringList[2].Substring(6, 2) + " ";

                    dataString += nameStringList[3].Substring(0, 2) + ":";
                    dataString += nameStringList[3].Substring(2, 2);

                    listText2.Add(dataString);
                    if (nowSelectFile == listLocal[i].FileName)
                    {
                        // Uses the index of the row just added, not the index in listLocal.
                        index = listText1.Count - 1;
                    }

                    hashName.Add(listLocal[i].ModelName);
                }
            }

            Shared.Phone.UserCenter.BottomItemSelectForm bottomItemSelectForm = new Phone.UserCenter.BottomItemSelectForm();
            bottomItemSelectForm.SelectRowCanCancel = false;
            // index stays -1 when nowSelectFile matches no listed file.
            bottomItemSelectForm.AddForm(new object[] 
                {Language.StringByID(R.MyInternationalizationString.SelectTemplate),
            listText1, listText2, index});
            bottomItemSelectForm.FinishSelectEvent += (select) =>
            {
                if (finishEvent != null)
                {
                    // select indexes the shown rows, which listFile follows.
                    finishEvent(listText1[select], listFile[select]);
                }
            };

        }
    }
}
