/*
 * Login response carrying the token, the user and main user ids, the account, MQTT connection
 * values, the password MD5 and a Guid; MD5PWD and Guid start empty rather than null when they are
 * absent from the response.
 */
using System;

namespace Shared.Common.ResponseEntity {
    [Serializable]
    public class UserLoginRes {

        /// <summary>
        /// 令牌
        /// </summary>
       public string Token;

        /// <summary>
        /// 用户ID
        /// </summary>
       public int UserID;

        /// <summary>
        /// 账号
        /// </summary>
       public string Account;

       public int MainUserId;

       public string MqttKey;

       public string ZigbeeMqttBrokerLoadSubDomain;

       public string ConnectZigbeeMqttClientId;

       public string ConnectZigbeeMqttBrokerPwd;
        /// <summary>
        /// 密码加密后的MD5
        /// </summary>
       public string MD5PWD = string.Empty;
       public string Guid = string.Empty;
    }
}
