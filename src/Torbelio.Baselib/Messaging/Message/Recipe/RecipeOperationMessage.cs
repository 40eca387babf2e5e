/*
 * UI-sourced RecipeOperateCommand message carrying one DocumentOperation value for recipe
 * handling.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Enums.System;
using Torbelio.Baselib.Messaging.Core;


// ReSharper disable CheckNamespace

namespace Torbelio.Baselib.Messaging.Message.Recipe;

public class RecipeOperationMessage : MessageBase, IMessage
{
    public RecipeOperationMessage() : base(MessageType.RecipeOperateCommand, MessageSource.Ui)
    {
    }

    public DocumentOperation Operation { get; set; }
}
