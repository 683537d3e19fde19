/*
 * Shows one member's details and lets the current user change them. The header shows the member's
 * icon and authority, and the rows switch remote control, open the shared-content rooms and remove
 * the member. memberInfo, set in ShowForm, is the state that every handler reads, and handlers
 * update it only after a request succeeds. Server calls run on worker threads through
 * RenvetoThreadLogic, and control changes go back through RunMain. Removing the member tells
 * MemberListForm to drop the member's row before this form closes.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Common.ResponseEntity;
using Shared.IO;
using Shared.Phone.UserCenter.SharedContent;

namespace Shared.Phone.UserCenter.Member
{
    public class MemberManagementForm : EditorCommonForm
    {
        /// <summary>
        /// Assigned first in ShowForm, because InitTopRightIcon and InitMiddleFrame both read it.
        /// The handlers change IsAllowRemoteCtrl and AccountType on this same object, which
        /// MemberListForm also passed in.
        /// </summary>
        private MemberInfoRes memberInfo;

        /// <summary>
        /// Created only when the current user's AuthorityNo is 1. UpOrDownSubAccountLevel switches
        /// its image after a level change.
        /// </summary>
        private MostRightIconControl btnTopIcon;
        /// <summary>
        /// The authority text under the icon. It is switched after a level change.
        /// </summary>
        private NormalViewControl btnAuthority;

        public void ShowForm(MemberInfoRes info)
        {
            memberInfo = info;

            // The title is UserName when it is set, and Account otherwise.
            string name = info.Account;
            if(!string.IsNullOrEmpty(info.UserName))
            {
                name = info.UserName;
            }
            //初始化标题
            this.SetTitleText(name);

            //右上角图片
            InitTopRightIcon();

            InitMiddleFrame();
        }

        private void InitTopRightIcon()
        {
            // A user whose AuthorityNo is not 1 gets no level button and no way to start a level
            // change from this page.
            if(UserCenterResourse.UserInfo.AuthorityNo != 1)
            {
                return;
            }
            btnTopIcon = new MostRightIconControl(69, 69);
            // AccountType 1 gets the had-authority image, and any other value gets the
            // not-authority image.
            if(memberInfo.AccountType == 1)
            {
                btnTopIcon.UnSelectedImagePath = "Item/HadAuthority.png";
            }
            else
            {
                btnTopIcon.UnSelectedImagePath = "Item/NotAuthority.png";
            }
            this.topFrameLayout.AddChidren(btnTopIcon);
            btnTopIcon.InitControl();
            btnTopIcon.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                // The text is the lower-level message when AccountType is 1 and the raise-level
                // message otherwise. Its "{0}" is replaced by UserName, or by Account when the
                // name is empty.
                string fMsg = Language.StringByID(R.MyInternationalizationString.uDownSubAccountLevel);
                if (memberInfo.AccountType != 1)
                {
                    fMsg = Language.StringByID(R.MyInternationalizationString.uUpSubAccountLevel);
                }
                fMsg = fMsg.Replace("{0}", string.IsNullOrEmpty(memberInfo.UserName)?memberInfo.Account:memberInfo.UserName);
                this.ShowMassage(ShowMsgType.Confirm, fMsg, () =>
                {
                    //二级密码设置
                    RenvetoCheckLogic.Current.CheckSecondarySecurity(()=> {
                        UpOrDownSubAccountLevel();
                    },()=> {
                        UpOrDownSubAccountLevel();
                    });
                });
            };
        }

        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            InitMenberIconControl();

            InitInfoList();
        }

        private void InitMenberIconControl()
        {
            FrameLayout frameIcon = new FrameLayout();
            frameIcon.Height = Application.GetRealHeight(372);
            frameIcon.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(frameIcon);

            //搜索默认图片
            string localIconPath = Path.Combine(UserCenterResourse.AccountOption.UserPictruePath, memberInfo.DistributedMark + ".png");

            ImageView btnUserIcon = new ImageView();
            btnUserIcon.Height = GetPictrueRealSize(207);
            btnUserIcon.Width = GetPictrueRealSize(207);
            btnUserIcon.Radius = (uint)GetPictrueRealSize(207) / 2;
            // Cached bytes are shown at once, and the server fetch started just below may replace
            // them.
            if(File.Exists(localIconPath))
            {
                btnUserIcon.ImageBytes = FileUtils.ReadFile(localIconPath);
            }
            else
            {
                btnUserIcon.ImagePath = "Center/Admin.png";
            }
            btnUserIcon.Y = Application.GetRealHeight(45);
            btnUserIcon.Gravity = Gravity.CenterHorizontal;
            frameIcon.AddChidren(btnUserIcon);

            //通过二维码或服务器获取图片
            GetMemberIcon(btnUserIcon);

            //权限
            btnAuthority = new NormalViewControl(800, 50, true);
            btnAuthority.TextAlignment = TextAlignment.Center;
            btnAuthority.TextSize = 12;
            btnAuthority.Y = btnUserIcon.Bottom + Application.GetRealHeight(23);
            btnAuthority.Gravity = Gravity.CenterHorizontal;
            btnAuthority.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnAuthority.TextID = R.MyInternationalizationString.uMember;
            // The text starts as uMember and is switched for AccountType 1.
            if(memberInfo.AccountType == 1)
            {
                btnAuthority.TextID = R.MyInternationalizationString.uMemberHadActionAuthority;
            }
            frameIcon.AddChidren(btnAuthority);
        }

        private void InitInfoList()
        {
            //头部成员信息
            NormalViewControl lblHeadInfo = new NormalViewControl(800, 60, true);
            lblHeadInfo.X = ControlCommonResourse.XXLeft;
            lblHeadInfo.Y = Application.GetRealHeight(418);
            lblHeadInfo.TextColor = UserCenterColor.Current.TextColor2;
            lblHeadInfo.TextID = R.MyInternationalizationString.MenberAuthority;
            lblHeadInfo.TextSize = 15;
            this.bodyFrameLayout.AddChidren(lblHeadInfo);

            FrameListControl listFrame = new FrameListControl(12);
            listFrame.Height = Application.GetRealHeight(311);
            listFrame.BackgroundColor = UserCenterColor.Current.White;
            listFrame.Y = Application.GetRealHeight(501);
            this.bodyFrameLayout.AddChidren(listFrame);

            ///第一行
            FrameRowControl frameRow1 = new FrameRowControl(0);
            frameRow1.UseClickStatu = false;
            // The first row is only a spacer. Its height is 23 real units minus the list's row
            // space, and it does not react to taps.
            frameRow1.Height = Application.GetRealHeight(23) - listFrame.rowSpace;
            listFrame.AddChidren(frameRow1);

            FrameRowControl frameRow2 = new FrameRowControl(listFrame.rowSpace / 2);
            frameRow2.UseClickStatu = false;
            listFrame.AddChidren(frameRow2);

            AddRemoteRow(frameRow2);

            //第三行
            FrameRowControl frameRow3 = new FrameRowControl(listFrame.rowSpace / 2);
            listFrame.AddChidren(frameRow3);

            AddShardContentRow(frameRow3);

            //二级密码设置提示
            NormalViewControl lblSecondarySecurity = new NormalViewControl(613, 100, true);
            lblSecondarySecurity.X = Application.GetRealWidth(248);
            lblSecondarySecurity.Y = Application.GetRealHeight(1327);
            lblSecondarySecurity.TextSize = 12;
            lblSecondarySecurity.TextID = R.MyInternationalizationString.RemoveMenberAndDonotUserBindGatewayDevice;
            lblSecondarySecurity.IsMoreLines = true;
            lblSecondarySecurity.TextColor = UserCenterColor.Current.TextGrayColor1;
            lblSecondarySecurity.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(lblSecondarySecurity);

            IconViewControl icon = new IconViewControl(58, true);
            icon.X = Application.GetRealWidth(167);
            icon.Y = lblSecondarySecurity.Y;
            icon.UnSelectedImagePath = "Item/Tips.png";
            this.bodyFrameLayout.AddChidren(icon);


            BottomClickButton lblDelete = new BottomClickButton(907);
            lblDelete.TextID = R.MyInternationalizationString.RemoveBotton;
            lblDelete.BackgroundColor = 0xFFF75858;
            this.bodyFrameLayout.AddChidren(lblDelete);
            lblDelete.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                string fMsg = Language.StringByID(R.MyInternationalizationString.uConfirmRemoveMember);
                this.ShowMassage(ShowMsgType.Confirm, fMsg, () =>
                {
                    // Removal starts only after the user confirms, and it runs on a worker thread
                    // because it makes a request.
                    RenvetoThreadLogic.Current.RunThread(()=> { 
                        DeleteSubAccount();
                    },ShowErrorMode.YES);
                });
            };
        }

        /// <summary>
        /// 添加遥控行
        /// </summary>
        /// <param name="row"></param>
        private void AddRemoteRow(FrameRowControl row)
        {
            IconViewControl lblIcon = row.AddLeftIcon(81);
            lblIcon.UnSelectedImagePath = "Item/Remote.png";

            NormalViewControl lblLeft = row.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.RemoteManipulation), 500, true);
            lblLeft.TextID = R.MyInternationalizationString.RemoteManipulation;
            lblLeft.TextSize = 15;

            //开关
            MostRightIconControl btnSwitch = row.AddMostRightSwitchIcon();
            // The switch starts selected when the member is already allowed remote control.
            if(memberInfo.IsAllowRemoteCtrl)
            {
                btnSwitch.IsSelected = true;
            }
            //数据改变事件
            btnSwitch.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                // Blocks further taps until the request has finished, whether it succeeds or
                // fails.
                btnSwitch.CanClick = false;
                //改变数据后 通知服务器返回
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    // The value sent is the opposite of the switch's current state, and the switch
                    // is not changed until the server agrees. For example, an off switch sends
                    // true and turns on only after success.
                    var fData = new
                    {
                        HouseDistributedMark = Config.Instance.Home.Id,
                        DistributedMark = memberInfo.DistributedMark,
                        IsAllowRemoteCtrl = !btnSwitch.IsSelected
                    };
                    this.ShowProgressBar();
                    bool result = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/ChangeSubAccountIsAllowRemoteCtrl", false, fData,null,true);

                    CloseProgressBar(ShowReLoadMode.NO);

                    // When the request fails the switch keeps its state and clicks are allowed again.
                    if (!result)
                    {
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            btnSwitch.CanClick = true;
                        }, ShowErrorMode.YES);
                        return;
                    }
                    // memberInfo is updated before the switch flips, using the same
                    // not-yet-flipped IsSelected, so the data and the switch end on the same
                    // value.
                    memberInfo.IsAllowRemoteCtrl = !btnSwitch.IsSelected;
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        btnSwitch.CanClick = true;
                        btnSwitch.IsSelected = !btnSwitch.IsSelected;
                    }, ShowErrorMode.YES);

                }, ShowErrorMode.YES);
            };
            row.AddBottomLine();
        }

        /// <summary>
        /// 添加共享内容行
        /// </summary>
        /// <param name="row"></param>
        private void AddShardContentRow(FrameRowControl row)
        {
            IconViewControl lblIcon = row.AddLeftIcon(81);
            lblIcon.UnSelectedImagePath = "Item/ShardMenu.png";

            NormalViewControl lblLeft = row.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uShared2), 500, true);
            lblLeft.TextID = R.MyInternationalizationString.uShared2;
            lblLeft.TextSize = 15;
            row.AddRightArrow();
            // One MemberShardInfoData is created for the row and passed to every room form opened
            // from it, so repeated taps share it.
            MemberShardInfoData memberShardInfo = new MemberShardInfoData();

            row.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                LookSharedListRoomForm roomForm = new LookSharedListRoomForm(); 
                roomForm.AddForm(memberInfo, memberShardInfo);
            };
        }

        /// <summary>
        /// 设置管理员或撤销操作
        /// </summary>
        public void UpOrDownSubAccountLevel()
        {
            // The same endpoint is called whether the member goes up or down. The local
            // AccountType is flipped only after the request succeeds.
            RenvetoThreadLogic.Current.RunThread(()=> {
                this.ShowProgressBar();
                UpOrDownLevelPra uData = new UpOrDownLevelPra();
                uData.DistributedMark = memberInfo.DistributedMark;

                bool result = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/UpSubAccount", false, uData,null,true);
                // On failure the progress bar closes and memberInfo, the icon and the label stay
                // as they were.
                if(!result)
                {
                    CloseProgressBar(ShowReLoadMode.NO);
                    return;
                }

                CloseProgressBar(ShowReLoadMode.NO);
                // Flips 1 to 0 and any other value to 1, which matches the image choice in
                // InitTopRightIcon.
                memberInfo.AccountType = (memberInfo.AccountType == 1) ? 0 : 1;
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    // Skips the control updates and the success page if the form closed during the
                    // request.
                    if(this.Parent == null)
                    {
                        return;
                    }
                    
                    //刷新页面值
                    if (memberInfo.AccountType == 1)
                    {
                        btnTopIcon.UnSelectedImagePath = "Item/HadAuthority.png";
                    }
                    else
                    {
                        btnTopIcon.UnSelectedImagePath = "Item/NotAuthority.png";
                    }

                    // Picks the label text id from the new AccountType, with the same 1 versus
                    // not-1 split as the icon.
                    btnAuthority.TextID = (memberInfo.AccountType == 1) ? 15145 : 15109;
                    
                    //成功页面
                    SubAccountLevelUpSuccessForm levelupSuccess = new SubAccountLevelUpSuccessForm();
                    levelupSuccess.AddForm(memberInfo);
                }, ShowErrorMode.YES);
            },ShowErrorMode.YES);
        }

        private class UpOrDownLevelPra : IfacePraCommon
        {
            /// <summary>
            /// The request body for the level change; it names the member by DistributedMark.
            /// </summary>
            public string DistributedMark = string.Empty;
        }

        private class DeleteSubAccountPra : IfacePraCommon
        {
            public string SubAccount = string.Empty;
            /// <summary>
            /// Read from Config.Instance.HomeId when the object is created, so it holds the home
            /// current at delete time.
            /// </summary>
            public string HouseDistributedMark = Config.Instance.HomeId;
        }

        /// <summary>
        /// 删除子账户
        /// </summary>
        private void DeleteSubAccount()
        {
            this.ShowProgressBar();
            DeleteSubAccountPra data = new DeleteSubAccountPra();
            // The server gets SubAccountDistributedMark, while the list row is later matched by
            // Account.
            data.SubAccount = memberInfo.SubAccountDistributedMark;

            bool result = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/DeletedSubAccount", false, data, null, true);
            CloseProgressBar(ShowReLoadMode.NO);
            // On failure the form stays open and the member list is left unchanged.
            if (!result)
            {
                return;
            }
            // On the UI thread, DeleteRowByAccount on MemberListForm is called by name with the
            // member's Account, which matches the MainKeys of its row. Only then does this form
            // close.
            RenvetoThreadLogic.Current.RunMain(() =>
            {

                //通知上个页面进行刷新
                this.LoadFormMethodByName("MemberListForm", "DeleteRowByAccount", memberInfo.Account);

                //关闭该页面
                this.CloseForm();
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// 获取用户二维码或图片
        /// </summary>
        /// <param name="btnUserIcon"></param>
        private void GetMemberIcon(ImageView btnUserIcon)
        {
            // Runs after the cached or default image is already set. A null buffer, pack or
            // ResponseData leaves that image as it is.
            RenvetoThreadLogic.Current.RunThread(()=>
            {

                //处理请求参数
                AccountInfoPra data = new AccountInfoPra();
                data.Account = memberInfo.Account;
            
                byte[] responseBuffer = UserCenterLogic.GetByteResponseDataByRequestHttps("ZigbeeUsers/GetSubAccountInfo", false, data,
                    new System.Collections.Generic.List<string>() { "NotCheck" }, false);
                if (responseBuffer == null)
                {
                    return;
                }
                ResponsePack responsePack = JsonConvert.DeserializeObject<ResponsePack>(Encoding.UTF8.GetString(responseBuffer));
                if (responsePack == null || responsePack.ResponseData == null)
                {
                    return;
                }

                AccountInfoResult infoResult = JsonConvert.DeserializeObject<AccountInfoResult>(responsePack.ResponseData.ToString());
                // A returned HeadImage is written to the shared cache path and then read back on
                // the UI thread into the icon, so MemberListForm will find the file when it next
                // builds its rows.
                if(infoResult.HeadImage != null)
                {
                    //保存本地
                    string iconPath = Path.Combine(UserCenterResourse.AccountOption.UserPictruePath, memberInfo.DistributedMark + ".png");
                    FileUtils.WriteFileByBytes(iconPath, infoResult.HeadImage);
                    RenvetoThreadLogic.Current.RunMain(()=> {
                        btnUserIcon.ImageBytes = FileUtils.ReadFile(iconPath);
                    },ShowErrorMode.YES);
                }
            },ShowErrorMode.YES);
        }
    }
}
