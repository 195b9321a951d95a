/*
 * Holds two separate request shapes, one naming a DailyQuestID and the other a QuestID, each a
 * single uint.
 */
namespace Elsavio.Core.WebApi.Request.Quest {
	
	public class ReceiveDailyRewardRequest {
		public ReceiveDailyRewardRequest() {
		}
		public uint DailyQuestID {
			get; set;
		}	
	}

	public class ReceiveRewardRequest {
		public ReceiveRewardRequest() {
		}
		public uint QuestID {
			get; set;
		}	
	}
		
}
