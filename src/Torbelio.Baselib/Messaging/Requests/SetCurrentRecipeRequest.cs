/*
 * A UI request that sets the current recipe and expects a CommonResponse<object> reply. The recipe
 * is carried in a public field.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core.RequestResponse;
using Torbelio.Baselib.Messaging.Response;
using Torbelio.Baselib.Model.RecipeInfo;

namespace Torbelio.Baselib.Messaging.Requests;

/// <summary>
///     设置当前配方请求
/// </summary>
public class SetCurrentRecipeRequest : RequestMessage<CommonResponse<object>>
{
    public SetCurrentRecipeRequest() : base(MessageType.SetCurrentRecipe, MessageSource.Ui)
    {
    }

    public Recipe Recipe;
}
