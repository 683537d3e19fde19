using System;

namespace Shared.Common.ResponseEntity {
    [Serializable]
  public  class ResponsePack
    {
        /// <summary>
        /// 状态码
        /// </summary>
       public string StateCode { get; set; }
        /// <summary>
        /// 错误信息_英文
        /// </summary>
       public string ErrorInfo_En { get; set; }
        /// <summary>
        /// 错误信息_中文
        /// </summary>
       public string ErrorInfo_Zh { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
       public string ErrorInfo { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
       public object ResponseData { get; set; }
    }
}
