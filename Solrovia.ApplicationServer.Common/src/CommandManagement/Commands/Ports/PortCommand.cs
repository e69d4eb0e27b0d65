/*
 * Defines a serializable command tied to a port. ObjectId passes straight through to the base
 * class and only adds localized display attributes. A separate long port Id is stored here and
 * hidden from property grids. The window type and help page name are fixed constants.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Ports{
    
    /// <summary>
    /// 端口命令
    /// </summary>
    [Serializable] 
	public class PortCommand : AbstractCommand{

        /// <summary>
        /// 端口Id
        /// </summary>
        private long id;

        #region 属性
        /// <summary>
        /// 对象 Id
        /// </summary>
        [LocDisplayName("CommandManagement_Port_ObjectId_DisplayName"), 
        LocDescription("CommandManagement_Port_ObjectId_Description"),
        LocCategory("CommandManagement_AbstractCommand_ObjectId_Category")]
        public override int ObjectId
        {
            // Getter and setter both delegate to the base value, so no port-specific state is
            // involved.
            get
            {
                return base.ObjectId;
            }
            set
            {
                base.ObjectId = value;
            }
        }

        /// <summary>
        /// 远程该命令的端口Id
        /// </summary>
        [Browsable(false)]
        public long Id
        {
            get
            {
                return id;
            }
            // Stored without checks, so zero or negative values are kept as given.
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// 指令窗口类型
        /// </summary>
        [Browsable(false)]
        public override CommandWindowType WndType
        {
            get
            {
                // Read-only with no backing field, so every instance reports the Port window type
                // whatever its Id.
                return CommandWindowType.Port;
            }
        }



        /// <summary>
        /// HTML帮助文档名
        /// </summary>
        [Browsable(false)]
        public override String HelpString{
            get{
                // Same file name for every instance, with no directory part.
                return "PortCommands.htm";
            }
        }
        #endregion
	}
}
