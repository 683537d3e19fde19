/*
 * Response shapes for a paged list of installation packages. ApkInfoRes carries the paging
 * counters, and pageData holds one ApkInfoOBJ per package with its name, firmware version,
 * remarks, distribution mark, id and creation time, all as text.
 */
using System;
using System.Collections.Generic;



namespace Shared.Common.ResponseEntity
{
  public  class ApkInfoRes
    {
        public int PageIndex;
        public int PageSize;
        public int TotalCount;
        public int TotalPages;
        public bool HasPreviousPage;
        public bool HasNextPage;

        /// <summary>
        /// Starts as an empty list, so a response that has no pageData entry still gives a
        /// collection that can be enumerated.
        /// </summary>
        public List<ApkInfoOBJ> pageData = new List<ApkInfoOBJ>();
    }
    [Serializable]
    public class ApkInfoOBJ
    {
        /// <summary>
        /// 安装包名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        ///固件版本号
        /// </summary>
        public string FirmwareVersion { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// 分发Mark
        /// </summary>
        public string DistributedMark { get; set; }

        /// <summary>
        /// APP界面id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreatedOnUtc { get; set; }
    }

}
