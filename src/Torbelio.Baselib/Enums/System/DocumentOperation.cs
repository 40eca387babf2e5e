/*
 * Lists the actions a user can take on an editable document: create, modify, save or discard
 * edits, delete, set as current, import, export, or none.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.System
{
    public class DocumentOperation: BaseEnum
    {
        public DocumentOperation(string code, string desc) : base(code, desc)
        {
        }

        /// <summary>
        /// Codes here are string literals rather than nameof, so renaming a field leaves its code
        /// unchanged.
        /// </summary>
        public static readonly  DocumentOperation Discard = new ("Discard", "放弃编辑");
        public static readonly  DocumentOperation Save = new ("Save", "保存");
        public static readonly  DocumentOperation Create = new ("Create", "新建");
        public static readonly  DocumentOperation Modify = new ("Modify", "修改");
        public static readonly  DocumentOperation Delete = new ("Delete", "删除");
        public static readonly  DocumentOperation SetAsCurrent = new ("SetAsCurrent", "设为当前");
        public static readonly  DocumentOperation Import = new ("Import", "导入文档");
        public static readonly  DocumentOperation Export = new ("Export", "导出文档");
        public static readonly  DocumentOperation None = new ("None", "无操作");

    }
}
