/*
 * Serves the dynamic texts and turns off local caching, so every load without a held response
 * comes from the web API.
 */
using Elsavio.Core.WebApi.Response.Master;
using UniRx;
using Elsavio.WebApi;

namespace Elsavio.Master
{
    public class TextMaster : AbstractMaster<TextMasterResponse>
    {
        public override bool ShouldBeCached { get { return false; } }

        public DynamicText[] GetAllDynamicTexts ()
        {
            return _response.DynamicTexts;
        }

        public IObservable<TextMaster> Reload (IWebApiRequester webApiRequester)
        {
            // This must be cleared because the base Load returns at once while a response is held,
            // and clearing it forces a new request.
            _response = null;
            return Load (webApiRequester)
                .Select (_ => this);
        }
    }
}
