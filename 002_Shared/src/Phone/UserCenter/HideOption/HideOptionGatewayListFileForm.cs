/*
 * The form creates a local temporary folder when it opens and deletes it in CloseFormBefore. The
 * listing is fetched on a worker thread and reduced to sorted file names. The rows are then built
 * on the main thread. Tapping a row toggles its name in listDeleteFile, and the top button only
 * reveals the bottom delete button. That button deletes the selected files in order and reloads
 * the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.HideOption
{
    /// <summary>
    /// Lists the files in the gateway's "/etc/renvetoDat" folder and deletes them one at a time or
    /// as a batch.
    /// </summary>
    public class HideOptionGatewayListFileForm : EditorCommonForm
    {
        /// <summary>
        /// Set in ShowForm before InitMiddleFrame, and used by every gateway call in this form.
        /// </summary>
        ZbGateway zbGateway;
        /// <summary>
        /// Holds bare file names without the folder prefix. A name is added when its icon turns
        /// visible and removed when it turns hidden or the file is deleted singly.
        /// </summary>
        List<string> listDeleteFile = new List<string>();
        /// <summary>
        /// Stays null until a listing succeeds, and is replaced on each reload. The row-level local
        /// at 251 shadows it, so the field is reached through this.btnDelete.
        /// </summary>
        BottomClickButton btnDelete;
        public void ShowForm(ZbGateway i_gateway)
        {
            // Paired with the DeleteDirectory call in CloseFormBefore.
            RenvetoFileLogic.Current.CreateDirectory(Path.Combine(DirNameResourse.LocalMemoryDirectory, "MyTempDir"), true);
            this.zbGateway = i_gateway;

            SetTitleText("网关文件列表");
            InitMiddleFrame();

            var btnDeleteAll = new NormalViewControl(300, 69, true);
            btnDeleteAll.Gravity = Gravity.CenterVertical;
            btnDeleteAll.X = this.bodyFrameLayout.Width - Application.GetRealWidth(300) - ControlCommonResourse.XXLeft;
            btnDeleteAll.TextColor = UserCenterColor.Current.TopLayoutTitleText;
            btnDeleteAll.TextAlignment = TextAlignment.CenterLeft;
            btnDeleteAll.TextSize = 17;
            btnDeleteAll.Text = "一键删除";
            this.topFrameLayout.AddChidren(btnDeleteAll);
            btnDeleteAll.ButtonClickEvent += (sender, e) =>
            {
                // Before the listing arrives, btnDelete is still null, so there is nothing to show.
                if (btnDelete != null)
                {
                    btnDelete.Visible = true;
                }
            };
        }

        /// <summary>
        /// Also called after a batch delete to re-read the folder. ClearBodyFrame drops the old
        /// rows and the old bottom button.
        /// </summary>
        private void InitMiddleFrame()
        {
            ClearBodyFrame();
            VerticalListControl listview = new VerticalListControl(29);
            listview.Height = this.bodyFrameLayout.Height;
            listview.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(listview);

            this.ShowProgressBar();
            RenvetoThreadLogic.Current.RunThread(async () =>
            {
                var transferResponse = await zbGateway.FileTransferLsDirAsync("/etc/renvetoDat");
                // The progress bar closes as soon as the reply arrives, before any result check.
                this.CloseProgressBar();
                // A missing response and missing response data both count as no reply.
                if (transferResponse == null || transferResponse.fileTransferLsDiResponseData == null)
                {
                    this.ShowMassage(ShowMsgType.Tip, "获取列表失败,网关没有回复");
                    return;
                }
                // Any nonzero Result is reported as the gateway refusing to list the folder.
                if (transferResponse.fileTransferLsDiResponseData.Result != 0)
                {
                    this.ShowMassage(ShowMsgType.Tip, "查看失败,好像网关不允许查看这个目录");
                    return;
                }
                var listFile = new List<string>();
                foreach (var item in transferResponse.fileTransferLsDiResponseData.Dir)
                {
                    // Keeps only the last path segment, e.g. "/etc/renvetoDat/a.dat" becomes
                    // "a.dat"; deletes add the folder prefix back.
                    string[] filesName = item.File.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                    listFile.Add(filesName[filesName.Length - 1]);
                }

                // Sorting keeps the row order the same across reloads.
                listFile.Sort();
                // The rows and the bottom button are created on the main thread.
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    foreach (var item in listFile)
                    {
                        // Captured by this row's lambdas, so each row deletes and selects its own
                        // file.
                        string fileName = item;
                        RowLayoutControl rowContr1 = new RowLayoutControl(listview.rowSpace / 2);
                        listview.AddChidren(rowContr1);
                        rowContr1.frameTable.AddLeftCaption(fileName, 700, true);
                        rowContr1.frameTable.AddBottomLine();

                        var icon = new IconViewControl(58, true);
                        icon.UnSelectedImagePath = "Item/ItemSelected.png";
                        icon.Gravity = Gravity.BottomLeft;
                        rowContr1.frameTable.AddChidren(icon, ChidrenBindMode.BindEvent);
                        // The selection icon is created hidden; tapping the row toggles it and
                        // adds or removes the file from the batch.
                        icon.Visible = false;
                        rowContr1.frameTable.ButtonClickEvent += (sender, e) =>
                        {
                            icon.Visible = !icon.Visible;
                            if (icon.Visible)
                            {
                                listDeleteFile.Add(fileName);
                            }
                            else
                            {
                                listDeleteFile.Remove(fileName);
                            }
                        };
                        // Deletes this file at once after confirmation, whether or not it is
                        // selected.
                        var btnDelete = rowContr1.AddDeleteControl();
                        btnDelete.ButtonClickEvent += (sender, e) =>
                        {
                            this.ShowMassage(ShowMsgType.Confirm, "是否删除网关的这个文件(需谨慎)", async () =>
                            {
                                var delFileOrDirResponse = await zbGateway.DelFileOrDirAsync("/etc/renvetoDat/" + fileName);
                                if (delFileOrDirResponse == null || delFileOrDirResponse.delFileOrDirResponseData == null)
                                {
                                    this.ShowMassage(ShowMsgType.Tip, "删除文件失败,网关没有回复");
                                    return;
                                }
                                // Result 1 means not found, 2 means not allowed, any other nonzero
                                // code is unknown, and only 0 counts as success.
                                if (delFileOrDirResponse.delFileOrDirResponseData.Result == 1)
                                {
                                    this.ShowMassage(ShowMsgType.Tip, "删除文件失败,网关说这个东西不存在");
                                    return;
                                }
                                if (delFileOrDirResponse.delFileOrDirResponseData.Result == 2)
                                {
                                    this.ShowMassage(ShowMsgType.Tip, "删除文件失败,网关说这个东西不允许删除");
                                    return;
                                }
                                if (delFileOrDirResponse.delFileOrDirResponseData.Result != 0)
                                {
                                    this.ShowMassage(ShowMsgType.Tip, "删除文件失败,无法识别的状态码(" + delFileOrDirResponse.delFileOrDirResponseData.Result + ")");
                                    return;
                                }
                                // On success only this row is removed, with no reload. The name
                                // also leaves the batch so a later batch delete won't send it
                                // again.
                                rowContr1.RemoveFromParent();
                                listDeleteFile.Remove(fileName);
                                this.ShowMassage(ShowMsgType.Tip, "删除文件成功");
                            });
                        };
                    }
                    // Leaves room at the bottom for the delete button added below.
                    listview.AdjustRealHeightByBottomButton(Application.GetRealHeight(23), 0);

                    //删除
                    this.btnDelete = new BottomClickButton(907);
                    this.btnDelete.Text = "删除";
                    this.bodyFrameLayout.AddChidren(this.btnDelete);
                    // Hidden until the top button is tapped. It then stays visible until a reload
                    // rebuilds it.
                    this.btnDelete.Visible = false;
                    this.btnDelete.ButtonClickEvent += (sender, e) =>
                    {
                        this.ShowMassage(ShowMsgType.Confirm, "确定是否删除这些文件?", async () =>
                        {
                            // Deletes are awaited one by one. On the first failure the earlier
                            // files are already gone, and the loop stops.
                            foreach (var item in listDeleteFile)
                            {
                                string fileName = item;
                                var delFileOrDirResponse = await zbGateway.DelFileOrDirAsync("/etc/renvetoDat/" + fileName);
                                if (delFileOrDirResponse == null || delFileOrDirResponse.delFileOrDirResponseData == null)
                                {
                                    this.ShowMassage(ShowMsgType.Tip, "删除文件失败,网关没有回复");
                                    // Each failure reloads the listing and resets the selection,
                                    // so the screen shows what actually remains on the gateway.
                                    this.InitMiddleFrame();
                                    listDeleteFile = new List<string>();
                                    return;
                                }
                                if (delFileOrDirResponse.delFileOrDirResponseData.Result == 1)
                                {
                                    this.ShowMassage(ShowMsgType.Tip, "删除文件失败,网关说这个东西不存在");
                                    this.InitMiddleFrame();
                                    listDeleteFile = new List<string>();
                                    return;
                                }
                                if (delFileOrDirResponse.delFileOrDirResponseData.Result == 2)
                                {
                                    this.ShowMassage(ShowMsgType.Tip, "删除文件失败,网关说这个东西不允许删除");
                                    this.InitMiddleFrame();
                                    listDeleteFile = new List<string>();
                                    return;
                                }
                                if (delFileOrDirResponse.delFileOrDirResponseData.Result != 0)
                                {
                                    this.ShowMassage(ShowMsgType.Tip, "删除文件失败,无法识别的状态码(" + delFileOrDirResponse.delFileOrDirResponseData.Result + ")");
                                    this.InitMiddleFrame();
                                    listDeleteFile = new List<string>();
                                    return;
                                }
                            }
                            // On success the listing reloads and the selection is reset, as on
                            // failure.
                            this.InitMiddleFrame();
                            listDeleteFile = new List<string>();
                        });
                    };
                });
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// Removes the temporary folder created in ShowForm before the base close runs.
        /// </summary>
        public override void CloseFormBefore()
        {
            RenvetoFileLogic.Current.DeleteDirectory(Path.Combine(DirNameResourse.LocalMemoryDirectory, "MyTempDir"));
            base.CloseFormBefore();
        }
    }
}
