/*
 * A UI request, typed SetCurrentRecipe and answered with CommonResponse<object>, that makes a
 * recipe current. The recipe travels in a public nullable field.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;
using Torbelio.Baselib.Messaging.Core.RequestResponse;
using Torbelio.Baselib.Messaging.Response;
using Torbelio.Baselib.Model.RecipeInfo;
namespace Torbelio.Baselib.Messaging.Request;

public class SetCurrentRecipeRequest: RequestMessage<CommonResponse<object>>
{
    public SetCurrentRecipeRequest() : base(MessageType.SetCurrentRecipe, MessageSource.Ui)
    {
    }

    public Recipe? Recipe;
}
