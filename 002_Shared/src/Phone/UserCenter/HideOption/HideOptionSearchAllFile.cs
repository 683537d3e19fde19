/*
 * Browses folders and files starting from a given directory. InitMiddleFrame rebuilds the body for
 * one folder: sorted subfolder names, then sorted file names, with rows to enter a folder, view,
 * rename, upload or delete a file, plus a bottom button that deletes the whole folder.
 * nowDirectory records the folder being shown; the back button moves up one level at a time and
 * closes the form once the shown folder equals FileUtils.RootPath. The "翻译" button sets
 * decryptPassword so the next rebuild shows names passed through DecryptPassword, and entering a
 * subfolder clears it again.
 */
using System.Collections.Generic;
using System.IO;

namespace Shared.Phone.UserCenter.HideOption
{
    public class HideOptionSearchAllFile : EditorCommonForm
    {
        /// <summary>
        /// The folder currently shown. Every InitMiddleFrame call sets it, and the back button
        /// reads it to find the parent folder.
        /// </summary>
        string nowDirectory = string.Empty;
        /// <summary>
        /// When true, rows show decrypted names. Only the displayed text changes: entering,
        /// viewing, renaming and deleting still use the raw names.
        /// </summary>
        bool decryptPassword = false;

        public void ShowForm(string directory)
        {
            this.nowDirectory = directory;
            this.SetTitleText("文件列表");

            var readBtn = new NormalViewControl(200, 69, true);
            readBtn.Gravity = Gravity.Right;
            readBtn.X = this.bodyFrameLayout.Width - Application.GetRealWidth(200) - ControlCommonResourse.XXLeft;
            readBtn.TextColor = UserCenterColor.Current.TopLayoutTitleText;
            readBtn.TextAlignment = TextAlignment.CenterVertical;
            readBtn.TextSize = 17f;
            readBtn.Text = "翻译";
            this.topFrameLayout.AddChidren(readBtn);
            readBtn.ButtonClickEvent += (sender, e) =>
            {
                // The button rebuilds only while the flag is false. Pressing it again does nothing
                // until entering a subfolder resets the flag.
                if (this.decryptPassword == false)
                {
                    this.decryptPassword = true;
                    InitMiddleFrame(nowDirectory);
                }
            };

            InitMiddleFrame(nowDirectory);

            this.BackButtonClickEvent = (btnContr) =>
            {
                // Both sides have slashes trimmed at each end before comparing, so "/a/b/" and
                // "a/b" count as the same root.
                string systemRoot = Shared.IO.FileUtils.RootPath.Trim('/');
                if (this.nowDirectory.Trim('/') == systemRoot)
                {
                    this.CloseForm();
                }
                else
                {
                    // The parent is built by dropping the last segment, keeping a leading slash if
                    // there was one. For example, "/data/app/cache/" splits into data, app and
                    // cache and becomes "/data/app/".
                    string[] array = this.nowDirectory.Split(new string[] { "/" }, System.StringSplitOptions.RemoveEmptyEntries);
                    string currentPath = this.nowDirectory.StartsWith("/") ? "/" : string.Empty;
                    for (int i = 0; i < array.Length - 1; i++)
                    {
                        currentPath = currentPath + array[i] + "/";
                    }
                    InitMiddleFrame(currentPath);
                }
            };
        }

        void InitMiddleFrame(string directory)
        {
            this.nowDirectory = directory;

            // The body is cleared, so each call replaces the whole view, including the bottom
            // button.
            this.ClearBodyFrame();
            List<string> listDir = new List<string>();
            List<string> listFile = new List<string>();

            //文件夹列表
            string[] directoryResult = Directory.GetDirectories(directory);
            foreach (string item in directoryResult)
            {
                // Only the last path segment is kept as the display name; AddDirectoryRowControl
                // rebuilds the full path with Path.Combine.
                string[] array = item.Split(new string[] { "/" }, System.StringSplitOptions.RemoveEmptyEntries);
                listDir.Add(array[array.Length - 1]);
            }
            listDir.Sort();

            //文件列表
            listFile = RenvetoFileLogic.Current.GetFileFromDirectory(directory.TrimEnd('/'), true);
            listFile.Sort();

            VerticalListControl contentListView = new VerticalListControl(23);
            contentListView.BackgroundColor = UserCenterColor.Current.White;
            contentListView.Height = this.bodyFrameLayout.Height;
            this.bodyFrameLayout.AddChidren(contentListView);

            //文件夹列表
            if (listDir.Count > 0)
            {
                RowLayoutControl row1 = new RowLayoutControl(contentListView.rowSpace / 2);
                contentListView.AddChidren(row1);
                row1.frameTable.UseClickStatu = false;
                row1.frameTable.AddLeftCaption("【文件夹列表】", 800, true);

                for (int i = 0; i < listDir.Count; i++)
                {
                    // The last folder row gets no bottom line; the file rows below follow the same
                    // rule.
                    this.AddDirectoryRowControl(contentListView, listDir[i], directory, i != listDir.Count - 1);
                }
            }

            if (listFile.Count > 0)
            {
                RowLayoutControl row1 = new RowLayoutControl(contentListView.rowSpace / 2);
                contentListView.AddChidren(row1);
                row1.frameTable.UseClickStatu = false;
                row1.frameTable.AddLeftCaption("【文件列表】", 800, true);

                for (int i = 0; i < listFile.Count; i++)
                {
                    this.AddFileRowControl(contentListView, listFile[i], directory, i != listFile.Count - 1);
                }
            }

            // Leaves room under the list for the bottom delete button.
            contentListView.AdjustRealHeightByBottomButton(Application.GetRealHeight(50), 0);

            //清除文件
            BottomClickButton btnClear = new BottomClickButton(907);
            btnClear.Text = "删除文件夹";
            this.bodyFrameLayout.AddChidren(btnClear);
            btnClear.ButtonClickEvent += (sender, e) =>
            {
                this.ShowMassage(ShowMsgType.Confirm, "是否清除该文件夹", () =>
                {
                    try
                    {
                        // Deletes the shown folder with everything in it. On success the form
                        // closes rather than moving up a level; a failure shows an error and
                        // writes a log entry.
                        Directory.Delete(directory, true);
                        this.CloseForm();
                    }
                    catch (System.Exception ex)
                    {
                        this.ShowMassage(ShowMsgType.Error, "清除缓存文件夹异常");
                        RenvetoLogLogic.Current.WriteLog(ex, "清除缓存文件夹异常");
                    }
                });
            };

            // The delete button is disabled only when this directory string equals
            // Config.Instance.FullPath.
            if (directory == Shared.Common.Config.Instance.FullPath)
            {
                btnClear.CanClick = false;
            }
        }


        private void AddDirectoryRowControl(VerticalListControl listView, string directoryName, string directory, bool addLine)
        {
            string fileNewName = directoryName;
            if (this.decryptPassword == true)
            {
                // If decryption throws, the raw name is shown instead.
                try
                {
                    fileNewName = UserCenterLogic.DecryptPassword("<FILE_NAME_KEY>", directoryName);
                }
                catch
                {
                    fileNewName = directoryName;
                }
            }

            RowLayoutControl row1 = new RowLayoutControl(listView.rowSpace / 2);
            listView.AddChidren(row1);
            var btnName = row1.frameTable.AddLeftCaption(fileNewName, 800, true);
            btnName.IsMoreLines = true;

            if (addLine)
            {
                row1.frameTable.AddBottomLine();
            }

            row1.frameTable.AddRightArrow();
            row1.frameTable.ButtonClickEvent += (sender, e) =>
            {
                // Entering a folder turns the decrypted view off and builds the path from the raw
                // name, never from the displayed one.
                this.decryptPassword = false;
                string dir = System.IO.Path.Combine(directory, directoryName);
                InitMiddleFrame(dir);
            };
        }

        private void AddFileRowControl(VerticalListControl listView, string fileName, string directory, bool addLine)
        {
            string fileNewName = fileName;
            // Names starting with "Device_" are never decrypted.
            if (this.decryptPassword == true && fileName.StartsWith("Device_") == false)
            {
                try
                {
                    fileNewName = UserCenterLogic.DecryptPassword("<FILE_NAME_KEY>", fileName);
                }
                catch
                {
                    fileNewName = fileName;
                }
            }
            RowLayoutControl row1 = new RowLayoutControl(listView.rowSpace / 2);
            listView.AddChidren(row1);
            var btnName = row1.frameTable.AddLeftCaption(fileNewName, 800, true);
            btnName.IsMoreLines = true;

            if (addLine)
            {
                row1.frameTable.AddBottomLine();
            }

            row1.frameTable.AddRightArrow();
            // AddDeleteControl is called twice: this first control is relabelled as the rename
            // button, and the later one stays the delete button.
            var btnRename = row1.AddDeleteControl();
            btnRename.Text = "重命名";
            btnRename.ButtonClickEvent += (sender, e) =>
            {
                DialogInputControl dialogForm = new DialogInputControl(360);
                dialogForm.SetTitleText("重命名");
                dialogForm.SetTipText("请输入新名字");
                dialogForm.Text = fileName;
                dialogForm.ComfirmClickEvent += (textValue) =>
                {
                    dialogForm.CloseDialog();
                    // The dialog closes first; empty input then cancels the rename.
                    if (textValue == string.Empty)
                    {
                        return;
                    }

                    // The file is moved to the new name in the same folder. The captured fileName
                    // is then updated, so later upload, delete and view actions on this row use
                    // the new name.
                    RenvetoFileLogic.Current.MoveFileToDirectory(System.IO.Path.Combine(directory, fileName), System.IO.Path.Combine(directory, textValue));
                    fileNewName = textValue;
                    fileName = textValue;
                    btnName.Text = textValue;
                };
            };


            var btnUpdate = row1.AddEditorControl(true);
            btnUpdate.Text = "上传";
            btnUpdate.ButtonClickEvent += (sender, e) =>
            {
                this.ShowMassage(ShowMsgType.Confirm, "是否上传该文件(测试)?", () =>
                {
                    RenvetoThreadLogic.Current.RunThread(() =>
                    {
                        // The upload reads the bytes from the raw path but sends fileNewName as
                        // the name, which is the decrypted name when decryption was applied.
                        string path = System.IO.Path.Combine(directory, fileName);
                        RenvetoBackupLogic.Current.UpLoadByteDataToOptionBackup(fileNewName, RenvetoFileLogic.Current.ReadFileByteContent(path));
                    }, ShowErrorMode.YES);
                });
            };

            var btnDelete = row1.AddDeleteControl();
            btnDelete.ButtonClickEvent += (sender, e) =>
            {
                this.ShowMassage(ShowMsgType.Confirm, "是否清除该缓存文件", () =>
                {
                    string path = System.IO.Path.Combine(directory, fileName);
                    try
                    {
                        // On success only this row is removed; the list is not rebuilt.
                        File.Delete(path);
                        row1.RemoveFromParent();
                    }
                    catch (System.Exception ex)
                    {
                        this.ShowMassage(ShowMsgType.Error, "清除缓存文件异常");
                        RenvetoLogLogic.Current.WriteLog(ex, "清除缓存文件异常");
                    }
                });
            };

            // Tapping the row opens a content form with the file's full path.
            row1.frameTable.ButtonClickEvent += (sender, e) =>
            {
                HideOptionFileContentForm contr = new HideOptionFileContentForm();
                contr.AddForm(System.IO.Path.Combine(directory, fileName));
            };
        }
    }
}
