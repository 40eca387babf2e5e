/*
 * Lists four synchronization levels by upper-case code, ordered by their descriptions from off
 * (fastest, least safe) through normal and full to extra.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.System
{
    public class SynchronousMode: BaseEnum
    {
        /// <summary>
        /// Protected, so new levels can only come through subclasses.
        /// </summary>
        protected SynchronousMode(string code, string desc) : base(code, desc)
        {
        }

        public static readonly SynchronousMode Off = new("OFF", "完全不同步，最快，最不安全");
            
        public static readonly SynchronousMode Normal = new("NORMAL", "默认，同步速度与安全之间平衡");
        
        public static readonly SynchronousMode Full = new("FULL", "完全同步，适合数据关键场景");  
        
        public static readonly SynchronousMode Extra = new("EXTRA", "更强同步，极少使用");
        

        
    }
}
