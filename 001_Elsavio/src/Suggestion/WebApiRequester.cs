using UniRx;
using Elsavio.Core.Game.Suggestion;
using Elsavio.Core.WebApi.Response.Suggestion;

namespace Elsavio.Suggestion
{
    /// <summary>
    /// きっかけに応じた、まだ答えていない勧め (レビュー依頼など) と、その承諾・却下。
    /// </summary>
    public static class WebApiRequester
    {
        class TriggerRequest { public SuggestionTrigger Trigger { get; set; } }
        class SuggestionIDRequest { public uint SuggestionID { get; set; } }

        public static IObservable<GetSuggestionsResponse> GetSuggestions(SuggestionTrigger trigger)
        {
            return GlobalContainer.WebApiRequester.Get<TriggerRequest, GetSuggestionsResponse>("Suggestion/GetSuggestions", new TriggerRequest { Trigger = trigger });
        }

        public static IObservable<ApproveResponse> Approve(uint suggestionId)
        {
            return GlobalContainer.WebApiRequester.Post<SuggestionIDRequest, ApproveResponse>("Suggestion/Approve", new SuggestionIDRequest { SuggestionID = suggestionId });
        }

        public static IObservable<RejectResponse> Reject(uint suggestionId)
        {
            return GlobalContainer.WebApiRequester.Post<SuggestionIDRequest, RejectResponse>("Suggestion/Reject", new SuggestionIDRequest { SuggestionID = suggestionId });
        }
    }
}
