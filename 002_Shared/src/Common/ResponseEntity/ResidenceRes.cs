using System;
using System.Collections.Generic;

namespace Shared.Common.ResponseEntity {
    [Serializable]
    public class ResidenceRes {
        /// <summary>
        /// 当前页 PageIndex从1开始
        /// </summary>
      public int PageIndex;
        /// <summary>
        /// 每一页多少行
        /// </summary>
      public int PageSize;
        /// <summary>
        /// 总共记录数
        /// </summary>
      public int TotalCount;
        /// <summary>
        /// 总共页数
        /// </summary>
      public int TotalPages;
        /// <summary>
        /// 是否有上一页
        /// </summary>
      public bool HasPreviousPage;
        /// <summary>
        /// 是否有下一页
        /// </summary>
      public bool HasNextPage;
      public string RegionName;

        public List<ResidenceObj> PageData = new List<ResidenceObj>();
    }
    [Serializable]
    public class ResidenceObj {
        /// <summary>
        /// id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 小区名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 小区位置坐标
        /// </summary>
        public double Longitude;
        /// <summary>
        /// Longitude and Latitude are public fields rather than properties. Newtonsoft.Json still
        /// reads and writes them.
        /// </summary>
        public double Latitude;
        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreatedOnUtc { get; set; }
        /// <summary>
        /// 是否是他人分享的家
        /// </summary>
        public bool IsOthreShare { get; set; }


        /// <summary>
        /// 主机分发标志
        /// </summary>
        public string MainUserDistributedMark { get; set; }

        public int AccountType { get; set; }
    }
}
