/*
 * Static wrappers for the suggestion endpoints. Every call sends the trigger as a byte. Fetching
 * the list is a GET call with only the trigger. Approve and reject are POST calls that add the
 * suggestion ID, and each returns its own response type.
 */
using Elsavio.Core.Game.Suggestion;
using Elsavio.Core.WebApi.Response.Suggestion;
using UniRx;

namespace Elsavio.Suggestion
{
    /// <summary>
    /// サジェストの WebAPI: きっかけごとの未承認の一覧、承認、却下。
    /// </summary>
    public class WebApiRequester
    {
        public static IObservable<GetSuggestionsResponse> GetSuggestions(SuggestionTrigger trigger)
        {
            return GlobalContainer.WebApiRequester.Get<TriggerRequest, GetSuggestionsResponse>("Suggestion/GetSuggestions", new TriggerRequest { Trigger = (byte)trigger });
        }

        public static IObservable<ApproveResponse> Approve(uint suggestionId, SuggestionTrigger trigger)
        {
            // The trigger goes along with the ID, so the server gets both values for the
            // suggestion being approved.
            return GlobalContainer.WebApiRequester.Post<SuggestionRequest, ApproveResponse>("Suggestion/Approve", new SuggestionRequest { SuggestionID = suggestionId, Trigger = (byte)trigger });
        }

        public static IObservable<RejectResponse> Reject(uint suggestionId, SuggestionTrigger trigger)
        {
            return GlobalContainer.WebApiRequester.Post<SuggestionRequest, RejectResponse>("Suggestion/Reject", new SuggestionRequest { SuggestionID = suggestionId, Trigger = (byte)trigger });
        }

        /// <summary>
        /// Private request bodies whose fields match what each endpoint needs.
        /// </summary>
        class TriggerRequest { public byte Trigger { get; set; } }
        class SuggestionRequest { public uint SuggestionID { get; set; } public byte Trigger { get; set; } }
    }
}
