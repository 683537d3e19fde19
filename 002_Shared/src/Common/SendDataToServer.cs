/*
 * Groups the request bodies sent to the server as nested classes of SendDataToServer; PushRegID,
 * for one, fills a SignZigbeeNeedPushRegIDObj and serializes it with JsonConvert. The classes hold
 * no logic. The ReqDto wrappers nest the real payload under a ReqDto field and create it in their
 * constructors, and the other classes are flat field sets. With JsonConvert's defaults, field
 * names become JSON keys as written, so renaming a field changes what the server receives.
 */
using System;
using System.Collections;
using Newtonsoft.Json;
using Shared.Common;
namespace Shared.Common
{
    public class SendDataToServer
    {

        #region 第三方用户登录
        /// <summary>
        /// Token pair plus OpenID and user name for a third-party login; each field is null until
        /// set.
        /// </summary>
        [Serializable]
        public class AuthUser
        {
            public string AccessToken;
            public string RefreshToken;
            public string OpenID;
            public string UserName;
        }
        #endregion

        #region 3rd auth,bind
        /// <summary>
        /// Pairs an account with a third-party OpenID.
        /// </summary>
        [Serializable]
        public class BindAuthUser
        {
            public string AccountGuid;
            public string OpenID;
        }
        #endregion

        #region 检测帐号是否已存在

        /// <summary>
        /// Serializes as {"ReqDto":{"Account":...}}; the constructor creates ReqDto so callers can
        /// set ReqDto.Account directly.
        /// </summary>
        [Serializable]
        public class IsExistingAccountReqDto
        {
            public IsExistingAccountObj ReqDto;

            public IsExistingAccountReqDto()
            {
                ReqDto = new IsExistingAccountObj();
            }
        }

        [Serializable]
        public class IsExistingAccountObj
        {
            public string Account;
        }
        #endregion

        #region 获取国际码数据
        /// <summary>
        /// Not marked Serializable; JsonConvert does not need the attribute.
        /// </summary>
        public class GetAreaCodeOBJ
        {
            public string RequestVersion;
        }
        #endregion

        #region 验证注册信息是否有效(只验证验证码)
        /// <summary>
        /// Carries the fields for checking a code; unlike the send-code bodies it has no Company
        /// field.
        /// </summary>
        [Serializable]
        public class LoginValidCodeOBJ
        {
            public string Account;
            public string Code;
            public string Language;
            public int AreaCode;
        }
        #endregion

        #region 手机验证
        [Serializable]
        public class SignPhoneReqDto
        {
            public RegisterSendVerCodeObj ReqDto;

            public SignPhoneReqDto()
            {
                ReqDto = new RegisterSendVerCodeObj();
            }
        }
        /// <summary>
        /// Company and AreaCode stay 0 unless the caller sets them.
        /// </summary>
        [Serializable]
        public class RegisterSendVerCodeObj
        {
            public string Account;
            public int Company;
            public string Language;
            public int AreaCode;
        }
        #endregion
        #region 登录验证
        [Serializable]
        public class LoginSendVerCodeObj
        {
            public string Account;
            public int Company;
            public string Language;
            public int AreaCode;
        }
        #endregion
        #region 手机验证码验证
        [Serializable]
        public class ValidatorCodeObj
        {
            public string Account;
            public string Code;
            public string Language;
            public int AreaCode;
        }
        #endregion
        #region 注册新账户
        [Serializable]
        public class RegisterAccountObj
        {
            public string Account;
            public string Password;
            public string EnterPassword;
            public string Language;
            public string Code;
            /// <summary>
            /// 注册来源(控制)
            /// </summary>
            public int RegisterSoruce;
            public int AreaCode;
        }
        #endregion
        #region 登录
        [Serializable]
        public class LoginReqDto
        {
            public LoginObj ReqDto;
            public LoginReqDto()
            {
                ReqDto = new LoginObj();
            }
        }

        /// <summary>
        /// RequestVersion is copied from CommonPage.RequestVersion when the object is created, so
        /// later changes to that static leave existing objects unchanged. RequestSource is sent as
        /// the string "0", not as a number.
        /// </summary>
        [Serializable]
        public class LoginObj
        {
            public string Account;
            public string Password;
            public string RequestSource = "0";
            public string RequestVersion = CommonPage.RequestVersion;
        }

        #endregion

        #region 忘记密码
        [Serializable]
        public class ForgetPasswordObj
        {
            public string Account;
            public int Company;
            public string Language;
            public int AreaCode;
        }
        /// <summary>
        /// Carries no verification code; Password and AgainPassword are sent as given.
        /// </summary>
        [Serializable]
        public class ResetPasswordObj
        {
            public string Account;
            public string Password;
            public string AgainPassword;
            public int AreaCode;
        }

        [Serializable]
        public class ForgetPasswordReqDto
        {
            public ForgetPasswordObj ReqDto;
            public ForgetPasswordReqDto()
            {
                ReqDto = new ForgetPasswordObj();
            }
        }
        #endregion

        #region 修改密码
        [Serializable]
        public class UpdatePasswordObj
        {
            public string OldPassword;
            public string Password;
        }
        #endregion

        #region 获取家庭列表

        /// <summary>
        /// Besides the nested ReqDto it carries its own RequestVersion at the outer level.
        /// </summary>
        [Serializable]
        public class ResidenceListReqDto
        {
            public string RequestVersion;
            public ResidenceListObj ReqDto;

            public ResidenceListReqDto()
            {
                ReqDto = new ResidenceListObj();
            }
        }

        /// <summary>
        /// The constructor creates PageSetting, so the body always has that object, with PageSize 0
        /// unless set.
        /// </summary>
        [Serializable]
        public class ResidenceListObj
        {
            public string LoginAccessToken;
            public ResidenceListPageSettingObj PageSetting;

            public ResidenceListObj()
            {
                PageSetting = new ResidenceListPageSettingObj();
            }
        }

        [Serializable]
        public class ResidenceListPageSettingObj
        {
            public int PageSize;
        }
        #endregion

        #region 增加家庭
        [Serializable]
        public class AddResidenceObj
        {
            public string RequestVersion;
            public string LoginAccessToken;
            public string Name;

           
        }
        #endregion

        #region 修改家庭信息
        [Serializable]
        public class EditResidenceObj
        {
            public string RequestVersion;
            public string LoginAccessToken;
            public string HomeId;
            public string Name;
        }
        #endregion

        #region 删除家庭
        [Serializable]
        public class DeleteResidenceObj
        {
            public string RequestVersion;
            public string LoginAccessToken;
            public string HomeId;
        }
        #endregion

        #region 获取指定房屋网关列表
        /// <summary>
        /// RequestVersion exists both on this wrapper and on the nested
        /// GetSingleZigbeeResidenceGatewayObj, and each must be set separately.
        /// </summary>
        [Serializable]
        public class GetSingleZigbeeResidenceGatewayReqDto
        {
            public string RequestVersion;
            public GetSingleZigbeeResidenceGatewayObj ReqDto;

            public GetSingleZigbeeResidenceGatewayReqDto()
            {
                ReqDto = new GetSingleZigbeeResidenceGatewayObj();
            }
        }

        [Serializable]
        public class  GetSingleZigbeeResidenceGatewayObj
        {
            public string RequestVersion;
            public string LoginAccessToken;
            public string HomeId;
        }
        #endregion

        #region 房屋绑定网关
        [Serializable]
        public class BindGatewayToZigbeeHomeObj
        {
            public string RequestVersion;
            public string LoginAccessToken;
            public string HomeId;
            /// <summary>
            /// An ArrayList takes items of any type, so each JSON array element has the shape of
            /// whatever object the caller adds.
            /// </summary>
            public ArrayList BindGateways=new ArrayList();
        }

        /// <summary>
        /// Serializes to an object with the single key ZigbeeUniqueId.
        /// </summary>
        [Serializable]
        public class BindGatewayObj
        {
            public string ZigbeeUniqueId;
        }
        #endregion

        #region 家庭网关解绑功能
        /// <summary>
        /// Has the same fields as BindGatewayToZigbeeHomeObj.
        /// </summary>
        [Serializable]
        public class  ReleaseGatewayToZigbeeHomeObj
        {
            public string RequestVersion;
            public string LoginAccessToken;
            public string HomeId;
            public ArrayList BindGateways = new ArrayList();
        }
        #endregion

        #region 通过区域ID 获取设备
        [Serializable]
        public class GatewayByRegionListObj
        {
            public int RegionID;
        }
        #endregion

        #region 上传数据备份
        [Serializable]
        public class UploadDataBackObj
        {
            public string RequestVersion;
            public string LoginAccessToken;
            public string HomeId;
            public string BackupFileName;
            /// <summary>
            /// JsonConvert writes a byte array as a base64 string, so the file content travels as
            /// text.
            /// </summary>
            public byte[] BackupContent;
        }
        #endregion

        #region 获取服务器记录的家庭数量
        [Serializable]
        public class GetReisdenceFolderObj
        {
            public string RequestVersion;
            public string LoginAccessToken;
            public int Ids;
        }
        #endregion

        #region 删除服务器上的备份文件
        [Serializable]
        public class DelDataBackObj
        {
            public string RequestVersion;
            public string LoginAccessToken;
            public string HomeId;
            public string BackupFileName;
        }
        #endregion

        #region 用户备份中获取列表
        public class UserBackupListObj
        {
            public int LevelID;
        }
        #endregion
        #region 获取用户备份详情
        public class BackupDetailObj
        {
            public int Id;
        }
        #endregion

        #region 获取apk安装包最新版本信息
        public class GetAndroidApkInfoOBJ
        {
            public string RequestVersion;
            public string Name;
        }
        #endregion

        #region 下载Android的APK文件
        public class DownLoadAndroidApk
        {
            public string RequestVersion;
            /// <summary>
            /// apk的文件名字
            /// </summary>
            public string DistributedMark;
        }
        #endregion

        #region 推送
        /// <summary>
        /// PushRegID sets only RegID, DeviceAlias and DeviceType, so Software goes out with its
        /// default of 3.
        /// </summary>
        public class SignZigbeeNeedPushRegIDObj
        {
            public string RegID;
            public string DeviceAlias;
            public string DeviceType;
            /// <summary>
            /// 4是Buildin
            /// </summary>
            public int Software = 3;
        }
        /// <summary>
        /// Latitude and Longitude are strings here, while House stores them as doubles.
        /// </summary>
        public class ReceiveAppLatAndLonObj
        {
            public string Latitude;
            public string Longitude;
        }
        #endregion
    }
}
