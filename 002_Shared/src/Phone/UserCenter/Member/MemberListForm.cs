/*
 * Shows the member list for the current home: a header with the signed-in user's icon, name and
 * authority, then one row per sub-account fetched from the server. Loading runs on a worker thread
 * through RenvetoThreadLogic, and every change to controls goes back through RunMain. Member
 * pictures come from a local cache keyed by DistributedMark. A row with no cached file is recorded
 * in two dictionaries, and GetMemberIcon later downloads the picture and fills that row in. Other
 * forms update the list through AddRowLayoutByOtherForm and DeleteRowByAccount, which find rows by
 * account.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Common.ResponseEntity;
using Shared.IO;
using Shared.Phone.UserCenter.SharedContent;

namespace Shared.Phone.UserCenter.Member
{
    public class MemberListForm : EditorCommonForm
    {
        /// <summary>
        /// Maps a DistributedMark to the icon control of a row that had no cached picture.
        /// AddRowLayout fills it and GetMemberIcon reads it.
        /// </summary>
        private Dictionary<string, ImageView> dicIconControl = new Dictionary<string, ImageView>();
        /// <summary>
        /// Has the same keys as dicIconControl and maps each to the account used to request that
        /// member's picture. Both dictionaries are written together, so every key here also has an
        /// icon control.
        /// </summary>
        private Dictionary<string, string> dicMemberAccount = new Dictionary<string, string>();
        /// <summary>
        /// Assigned in InitMemberListControl. Every later row method adds to it, so it must exist
        /// before any row is added.
        /// </summary>
        private  VerticalListControl listView;

        public void ShowForm()
        {
            //初始化标题
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.MenberManagement));

            MostRightIconControl btnTopIcon = new MostRightIconControl(69, 69);

            btnTopIcon.UnSelectedImagePath = "Item/Add.png";
            this.topFrameLayout.AddChidren(btnTopIcon);
            btnTopIcon.InitControl();
            btnTopIcon.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                TopRightMenuControl topRightMenu = new TopRightMenuControl(2, 2);

                string scanMenu = Language.StringByID(R.MyInternationalizationString.uScanQRcode);
                topRightMenu.AddRowMenu(scanMenu, "Item/ScanQRcodeIcon.png",
                "Item/ScanQRcodeIconSelected.png",
                () =>
                {
                    // The scan result is used as the account id for the lookup, and an empty
                    // result does nothing.
                    QRCode.ScanQRcode((string qrCode) =>
                    {
                        if (string.IsNullOrEmpty(qrCode)) return;
                        // The lookup makes a network request, so it runs off the UI thread, and
                        // its errors are shown.
                        RenvetoThreadLogic.Current.RunThread(() =>
                        {
                            SearchMemberInfo(qrCode);
                        }, ShowErrorMode.YES);
                    }, Language.StringByID(R.MyInternationalizationString.uCancel), Language.StringByID(R.MyInternationalizationString.uFlashlamp), scanMenu);
                }, true
                );

                string inputMenu = Language.StringByID(R.MyInternationalizationString.uInputAccount);
                topRightMenu.AddRowMenu(inputMenu, "Item/InputAccountIcon.png",
                "Item/InputAccountIconSelected.png",
                () =>
                {
                    AddMemberByIdForm memberForm = new AddMemberByIdForm();
                    memberForm.AddForm();
                }, true
                );
            };

            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            // Clearing first means a rebuild does not stack a second header and list on top of the
            // old ones.
            this.ClearBodyFrame();

            //背景+图片+名称+权限
            InitUserIconControl();

            //成员 通知设置
            InitMemberListControl();
        }

        private void InitUserIconControl()
        {
            FrameLayout frameIcon = new FrameLayout();
            frameIcon.BackgroundColor = UserCenterColor.Current.White;
            frameIcon.Height = Application.GetRealHeight(438);
            this.bodyFrameLayout.AddChidren(frameIcon);

            ImageView btnUserIcon = new ImageView();
            btnUserIcon.Height = GetPictrueRealSize(207);
            btnUserIcon.Width = GetPictrueRealSize(207);
            // A radius of half the side turns the square image into a circle. The member rows do
            // the same with a side of 115.
            btnUserIcon.Radius = (uint)GetPictrueRealSize(207) / 2;

            btnUserIcon.ImagePath = UserCenterResourse.UserInfo.UserIconFile;
            btnUserIcon.Y = Application.GetRealHeight(46);
            btnUserIcon.Gravity = Gravity.CenterHorizontal;
            frameIcon.AddChidren(btnUserIcon);

            //用户名
            NormalViewControl lblUserName = new NormalViewControl(frameIcon.Width, Application.GetRealHeight(60), false);
            lblUserName.TextAlignment = TextAlignment.Center;
            lblUserName.Y = btnUserIcon.Bottom + Application.GetRealHeight(20);
            lblUserName.TextSize = 16;
            lblUserName.Text = UserCenterResourse.UserInfo.UserName;
            frameIcon.AddChidren(lblUserName);

            //权限
            NormalViewControl lblAuthority = new NormalViewControl(frameIcon.Width, Application.GetRealHeight(55), false);
            lblAuthority.TextAlignment = TextAlignment.Center;
            lblAuthority.Y = lblUserName.Bottom + Application.GetRealHeight(10);
            lblAuthority.TextSize = 12;
            lblAuthority.TextColor = UserCenterColor.Current.TextGrayColor1;
            lblAuthority.Text = UserCenterResourse.UserInfo.AuthorityText;
            frameIcon.AddChidren(lblAuthority);
        }

        private void InitMemberListControl()
        {
            //两个成员
            NormalViewControl lblTwoMenber = new NormalViewControl(800, 60, true);
            lblTwoMenber.X = ControlCommonResourse.XXLeft;
            lblTwoMenber.Y = Application.GetRealHeight(480);
            lblTwoMenber.TextColor = UserCenterColor.Current.TextColor1;
            lblTwoMenber.TextID = R.MyInternationalizationString.MenberList;
            lblTwoMenber.TextSize = 15;
            this.bodyFrameLayout.AddChidren(lblTwoMenber);

            //间隔
            FrameLayout frameSpace1 = new FrameLayout();
            frameSpace1.Y = lblTwoMenber.Bottom + Application.GetRealHeight(23);
            frameSpace1.Height = Application.GetRealHeight(11);
            frameSpace1.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(frameSpace1);

            listView = new VerticalListControl(12);
            // The list takes the space left below the spacer, so the label and spacer must be
            // placed before its height is computed.
            listView.Height = this.bodyFrameLayout.Height - frameSpace1.Bottom;
            listView.BackgroundColor = UserCenterColor.Current.White;
            listView.Y = frameSpace1.Bottom;
            this.bodyFrameLayout.AddChidren(listView);
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // On the worker thread, the shared directory is cleared first and then the member
                // list is requested.
                RenvetoShardLogic.Current.ClearShardDirectory();
                InitMemberList();
            }, ShowErrorMode.YES);
        }

        private void InitMemberList()
        {
            this.ShowProgressBar();

            //请求接口
            MemberListInfoPra fData = new MemberListInfoPra();
            // Requests the sub-accounts. An empty response ends the load with the reload option
            // shown.
            string responseData = UserCenterLogic.GetResponseDataByRequestHttps("ZigbeeUsers/GetSubAccountByDistributedMark", false, fData, null, true);
            if (string.IsNullOrEmpty(responseData))
            {
                CloseProgressBar(ShowReLoadMode.YES);
                return;
            }
            // Parent is null when the form was closed while the request was running. In that case
            // the progress bar closes without reload and nothing is drawn.
            if (this.Parent == null)
            {
                this.CloseProgressBar(ShowReLoadMode.NO);
                return;
            }

            //组装数据
            List<MemberInfoRes> list = JsonConvert.DeserializeObject<List<MemberInfoRes>>(responseData);
            if (list == null)
            {
                CloseProgressBar(ShowReLoadMode.YES);
                return;
            }
            CloseProgressBar(ShowReLoadMode.NO);

            List<string> dicDistributedMark = new List<string>();
            List<MemberInfoRes> listShowInfo = new List<MemberInfoRes>();
            foreach (MemberInfoRes info in list)
            {
                // Keeps only the first accepted entry per DistributedMark. For example, entries A,
                // B, A give rows A and B.
                if (dicDistributedMark.Contains(info.DistributedMark)) continue;
                
                // The signed-in user's own account, matched by phone or by email, is never listed.
                if (info.Account == UserCenterResourse.UserInfo.Phone) continue;

                if (info.Account == UserCenterResourse.UserInfo.Email) continue;
                
                // A user with AuthorityNo 1 sees every remaining member, while any other user sees
                // only members with AccountType 0. A mark is recorded only when its entry is
                // accepted, so a rejected entry does not block a later entry with the same mark.
                if (UserCenterResourse.UserInfo.AuthorityNo == 1 || info.AccountType == 0)
                {
                    dicDistributedMark.Add(info.DistributedMark);
                    listShowInfo.Add(info);
                }
            }
            // With nothing to show, the list stays empty and no picture download starts.
            if (listShowInfo.Count == 0)
            {
                return;
            }

            // The rows are created on the UI thread, because they are controls added to the list.
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                AddMemberListRowByData(listShowInfo);
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// 添加成员列表
        /// </summary>
        /// <param name="listNewInfo"></param>
        private void AddMemberListRowByData(List<MemberInfoRes> listNewInfo)
        {
            // Stops if the form closed between the worker finishing and this call running on the
            // UI thread.
            if (this.Parent == null)
            {
                return;
            }
            // Every row except the last gets a bottom line. With 3 members, lastNo is 2, so rows 0
            // and 1 get a line and row 2 does not.
            int lastNo = listNewInfo.Count - 1;
            for(int i = 0;i < listNewInfo.Count ;++i)
            {
                MemberInfoRes info = listNewInfo[i];
                AddRowLayout(info, i != lastNo);
            }
            listView.AdjustRealHeight(Application.GetRealHeight(23));
            // Runs only after all rows exist, because it reads the dictionaries that AddRowLayout
            // fills.
            GetMemberIcon();
        }

        /// <summary>
        /// 添加一个成员
        /// </summary>
        /// <param name="info"></param>
        /// <param name="addLine"></param>
        private void AddRowLayout(MemberInfoRes info,bool addLine)
        {
            FrameRowControl frameRow = new FrameRowControl(listView.rowSpace / 2);
            frameRow.Height = Application.GetRealHeight(138);
            // MainKeys holds the account so that DeleteRowByAccount can find this row later.
            frameRow.MainKeys = info.Account;
            this.listView.AddChidren(frameRow);

            // Cached pictures live at UserPictruePath/<DistributedMark>.png, the same path that
            // GetMemberIcon and MemberManagementForm write to.
            string localIconPath = Path.Combine(UserCenterResourse.AccountOption.UserPictruePath, info.DistributedMark + ".png");

            ImageView memberIcon = new ImageView();
            memberIcon.X = ControlCommonResourse.XXLeft;
            memberIcon.Gravity = Gravity.CenterVertical;
            memberIcon.Height = GetPictrueRealSize(115);
            memberIcon.Width = GetPictrueRealSize(115);
            memberIcon.Radius = (uint)GetPictrueRealSize(115) / 2;

            // A cached picture is shown directly. Otherwise the default image is shown and the row
            // is queued for GetMemberIcon to download.
            if (File.Exists(localIconPath))
            {
                memberIcon.ImagePath = localIconPath;
            }
            else
            {
                memberIcon.ImagePath = "Center/Admin.png";
                dicIconControl[info.DistributedMark] = memberIcon;
                dicMemberAccount[info.DistributedMark] = info.Account;
            }
            // The icon is added with BindEvent, like the name label below, which ties it to the
            // row's click handling.
            frameRow.AddChidren(memberIcon, ChidrenBindMode.BindEvent);

            // The row shows UserName when it is set, and the account otherwise.
            string name = info.Account;
            if(!string.IsNullOrEmpty(info.UserName))
            {
                name = info.UserName;
            }
            NormalViewControl lblName = frameRow.AddLeftCaption(name, 600, true);
            lblName.X = ControlCommonResourse.XXLeft + memberIcon.Height + Application.GetRealWidth(35);
            lblName.TextSize = 15;
            frameRow.AddChidren(lblName, ChidrenBindMode.BindEvent);

            if(addLine)
            {
                frameRow.AddBottomLine();
            }
            frameRow.AddRightArrow();
            // The handler captures this row's MemberInfoRes and hands that same object to the
            // management page.
            frameRow.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
               MemberManagementForm manageForm = new MemberManagementForm();
                manageForm.AddForm(info);
            };
        }

        /// <summary>
        /// 其它页面添加数据
        /// </summary>
        /// <param name="info"></param>
        public void AddRowLayoutByOtherForm(MemberInfoRes info)
        {
            //第一步：刷新当前最后一行数据
            View lastRow = listView.GetChildren(listView.ChildrenCount - 1);
            // The current last row gets its bottom line before the new row is added without one.
            // This keeps the rule that only the last row has no line.
            if(lastRow != null)
            {
                (lastRow as FrameRowControl).AddBottomLine();
            }

            //第二步：添加新的一行数据
            AddRowLayout(info, false);
            listView.AdjustRealHeight(Application.GetRealHeight(23));
        }

        /// <summary>
        /// 获取图片
        /// </summary>
        private void GetMemberIcon()
        {
            // There is nothing to fetch when every row found a cached picture.
            if (dicIconControl.Count == 0) return;
            RenvetoThreadLogic.Current.RunThread(()=>
            {
                //处理请求参数
                AccountInfoPra data = new AccountInfoPra();

                // One request per queued member, made one after another on a single worker thread.
                foreach (string keys in dicMemberAccount.Keys)
                {
                    // Stops the downloads as soon as the form has been closed.
                    if (this.Parent == null)
                    {
                        return;
                    }
                    data.Account = dicMemberAccount[keys];
                    // If the buffer, the pack or its ResponseData is null, this member is skipped
                    // and keeps the default image.
                    byte[] responseBuffer = UserCenterLogic.GetByteResponseDataByRequestHttps("ZigbeeUsers/GetSubAccountInfo", false, data, new List<string>() { "NotCheck" }, false);
                    if (responseBuffer == null)
                    {
                        continue;
                    }

                    ResponsePack responsePack = JsonConvert.DeserializeObject<ResponsePack>(Encoding.UTF8.GetString(responseBuffer));
                    if (responsePack == null || responsePack.ResponseData == null)
                    {
                        continue;
                    }

                    AccountInfoResult infoResult = JsonConvert.DeserializeObject<AccountInfoResult>(responsePack.ResponseData.ToString());
                    // Only a returned HeadImage is used. It is written to the cache path first and
                    // then read back from disk on the UI thread to set the row's image.
                    if (infoResult.HeadImage != null)
                    {
                        //保存本地
                        string iconPath = Path.Combine(UserCenterResourse.AccountOption.UserPictruePath, keys + ".png");
                        FileUtils.WriteFileByBytes(iconPath, infoResult.HeadImage);
                        RenvetoThreadLogic.Current.RunMain(()=> {
                            dicIconControl[keys].ImageBytes = FileUtils.ReadFile(iconPath);
                        },ShowErrorMode.YES);
                    }
                }
            },ShowErrorMode.YES);
        }

        /// <summary>
        /// 根据account 删除一行数据
        /// </summary>
        /// <param name="accountId"></param>
        public void DeleteRowByAccount(string accountId)
        {
            // Walks the children by index until GetChildren gives something that is not a
            // FrameRowControl. It stops at the first row whose MainKeys equals the account, so at
            // most one row is removed.
            for(int i = 0;;++i)
            {
                FrameRowControl row = listView.GetChildren(i) as FrameRowControl;
                if(row == null)
                {
                    break;
                }
                if(row.MainKeys == accountId)
                {
                    row.RemoveFromParent();
                    listView.AdjustRealHeight(Application.GetRealHeight(23));
                    return;
                }
            }
        }

        /// <summary>
        /// 扫描二维码搜索成员
        /// </summary>
        /// <param name="accountId"></param>
        private void SearchMemberInfo(string accountId)
        {
            AccountInfoPra data = new AccountInfoPra();
            data.Account = accountId;
            // The same "AccountNoExists" code listed in this call is then tested on StateCode
            // below.
            byte[] responseBuffer = UserCenterLogic.GetByteResponseDataByRequestHttps("ZigbeeUsers/GetSubAccountInfo",false,data,
                new List<string>() { "AccountNoExists" }, true);
            if (responseBuffer == null)
            {
                return;
            }

            ResponsePack responsePack = JsonConvert.DeserializeObject<ResponsePack>(Encoding.UTF8.GetString(responseBuffer));
            // An account that does not exist opens the not-exists page, titled with the
            // member-information text, on the UI thread.
            if (responsePack.StateCode == "AccountNoExists")
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    MemberNotEsixtForm memberNotExist = new MemberNotEsixtForm();
                    memberNotExist.AddForm(Language.StringByID(R.MyInternationalizationString.uMemberInformation));
                }, ShowErrorMode.YES);
                return;
            }
            AccountInfoResult infoResult = JsonConvert.DeserializeObject<AccountInfoResult>(responsePack.ResponseData.ToString());
            // The scanned id is copied into the result, because the add form receives only
            // infoResult.
            infoResult.Account = accountId;
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                AddMemberInfoForm addForm = new AddMemberInfoForm();
                addForm.AddForm(infoResult);
            }, ShowErrorMode.YES);
        }

        public override int FormActionAgainEvent()
        {
            // Clears the shared directory, the same step InitMemberListControl takes before
            // loading, and returns 1.
            RenvetoShardLogic.Current.ClearShardDirectory();
            return 1;
        }
    }
}
