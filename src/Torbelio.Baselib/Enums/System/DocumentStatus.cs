/*
 * Lists a document's lifecycle statuses, from initial and draft through active and current to
 * archived or obsolete, each paired with an Avalonia brush for display.
 */
using Avalonia.Media;
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.System
{
    public class DocumentStatus:BaseEnum
    {
        /// <summary>
        /// The brush is fixed per status at construction, and the codes are literals rather than
        /// nameof.
        /// </summary>
        public  DocumentStatus(string code, string desc,IBrush brush) : base(code, desc)
        {
            Brush = brush;
        }
     
        public IBrush Brush { get; }
   
        public static readonly  DocumentStatus Initial = new("Initial", "初始状态",Brushes.Gray);
        public static readonly  DocumentStatus Draft = new("Draft", "草稿",Brushes.Yellow);
        public static readonly  DocumentStatus Active = new("Active", "已启用",Brushes.Blue);
        public static readonly  DocumentStatus Current = new("Current", "当前有效",Brushes.Green);
        public static readonly  DocumentStatus Archived = new("Archived", "已归档",Brushes.Black);
        public static readonly  DocumentStatus Obsolete = new("Obsolete", "已作废",Brushes.Red);
    }
}
