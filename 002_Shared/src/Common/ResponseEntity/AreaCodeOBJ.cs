/*
 * Response item for an area code: its display name, code, id and creation time, all kept as
 * strings.
 */
using System;

namespace Shared.Common.ResponseEntity {
    [Serializable]
    public class AreaCodeOBJ {
        public string Name { get; set; }
        public string Code { get; set; }
        public string Id { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreatedOnUtc { get; set; }
    }
}
