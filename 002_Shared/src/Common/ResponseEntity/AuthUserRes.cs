using System;

using Newtonsoft.Json;
namespace Shared.Common.ResponseEntity
{
    [Serializable]
    public class AuthUserRes
    {
        /// <summary>
        /// Field names follow the snake_case keys of the token response. Renaming one stops it from
        /// binding unless a JsonProperty attribute is added.
        /// </summary>
        public string access_token;

        /// <summary>
        /// 用户刷新access_token
        /// </summary>
        public string refresh_token;

        /// <summary>
        /// 授权用户唯一标识
        /// </summary>
        public string openid;

        /// <summary>
        /// access_token接口调用凭证超时时间，单位（秒）
        /// </summary>
        public int expires_in;

        /// <summary>
        /// 用户授权的作用域，使用逗号（,）分隔
        /// </summary>
        public string scope;

        /// <summary>
        /// 当且仅当该移动应用已获得该用户的userinfo授权时，才会出现该字段
        /// </summary>
        public string unionid;
    }
}
