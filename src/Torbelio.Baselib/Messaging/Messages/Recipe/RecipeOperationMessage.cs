/*
 * A recipe command message sent from the UI. Its only payload is the DocumentOperation to perform,
 * and its type is fixed to RecipeOperateCommand.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.System;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Messages.Recipe;

/// <summary>
/// 处方操作请求
/// </summary>
public class RecipeOperationMessage : MessageBase, IMessage
{
    public RecipeOperationMessage() : base(MessageType.RecipeOperateCommand, MessageSource.Ui)
    {
    }

    /// <summary>
    /// 处方指令
    /// </summary>
    public DocumentOperation Operation { get; set; }
}
