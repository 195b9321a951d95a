namespace Elsavio.MessagePackSerializers
{
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
	[System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public class Elsavio_Core_WebApi_Response_Event_HanbokoEvent_IndexResponseSerializer : MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.IndexResponse>
	{
		
		private MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss[]> _serializer0;

		private MsgPack.Serialization.MessagePackSerializer<uint[]> _serializer1;

		private MsgPack.Serialization.MessagePackSerializer<uint> _serializer2;

		private MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError> _serializer3;

		private MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Guild.Guild> _serializer4;

		private MsgPack.Serialization.MessagePackSerializer<bool> _serializer5;

		private MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse[]> _serializer6;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Elsavio_Core_WebApi_Response_Event_HanbokoEvent_IndexResponseSerializer"/> class.
		/// </summary>
		/// <param name="context">The serialization context.</param>
		public Elsavio_Core_WebApi_Response_Event_HanbokoEvent_IndexResponseSerializer(MsgPack.Serialization.SerializationContext context) : 
				base(context)
		{
			MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
			schema0 = null;
			this._serializer0 = context.GetSerializer<Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss[]>(schema0);
			MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
			schema1 = null;
			this._serializer1 = context.GetSerializer<uint[]>(schema1);
			MsgPack.Serialization.PolymorphismSchema schema2 = default(MsgPack.Serialization.PolymorphismSchema);
			schema2 = null;
			this._serializer2 = context.GetSerializer<uint>(schema2);
			MsgPack.Serialization.PolymorphismSchema schema3 = default(MsgPack.Serialization.PolymorphismSchema);
			schema3 = null;
			this._serializer3 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError>(schema3);
			MsgPack.Serialization.PolymorphismSchema schema4 = default(MsgPack.Serialization.PolymorphismSchema);
			schema4 = null;
			this._serializer4 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Guild.Guild>(schema4);
			MsgPack.Serialization.PolymorphismSchema schema5 = default(MsgPack.Serialization.PolymorphismSchema);
			schema5 = null;
			this._serializer5 = context.GetSerializer<bool>(schema5);
			MsgPack.Serialization.PolymorphismSchema schema6 = default(MsgPack.Serialization.PolymorphismSchema);
			schema6 = null;
			this._serializer6 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse[]>(schema6);
		}
		
		protected override void PackToCore(MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.IndexResponse objectTree)
		{
			packer.PackArrayHeader(13);
			this._serializer0.PackTo(packer, objectTree.ActiveRaidBosses);
			this._serializer1.PackTo(packer, objectTree.BoostCharacterIDs);
			this._serializer2.PackTo(packer, objectTree.CurrentDay);
			this._serializer3.PackTo(packer, objectTree.Error);
			this._serializer0.PackTo(packer, objectTree.EscapedRaidBosses);
			this._serializer4.PackTo(packer, objectTree.Guild);
			this._serializer2.PackTo(packer, objectTree.GuildRankingID);
			this._serializer5.PackTo(packer, objectTree.IsFeverTime);
			this._serializer6.PackTo(packer, objectTree.MyForceActivities);
			this._serializer6.PackTo(packer, objectTree.OtherForceActivities);
			this._serializer2.PackTo(packer, objectTree.PlayerRankingID);
			this._serializer0.PackTo(packer, objectTree.RewardUnreceivedRaidBosses);
			this._serializer1.PackTo(packer, objectTree.TodayDailyBoostCharacterIDs);
		}
		
		protected override global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.IndexResponse UnpackFromCore(MsgPack.Unpacker unpacker)
		{
			global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.IndexResponse result = default(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.IndexResponse);
			result = new global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.IndexResponse();
			if (unpacker.IsArrayHeader)
			{
				int nullCheck0 = 0;
				int data_Count = default(int);
				data_Count = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss[] localResult0 = default(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss[]);
				localResult0 = null;
				if ((nullCheck0 < data_Count))
				{
					if ((unpacker.Read() == false))
					{
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(0);
					}
					if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
								== false))
					{
						localResult0 = this._serializer0.UnpackFrom(unpacker);
					}
					else
					{
						MsgPack.Unpacker disposable0 = default(MsgPack.Unpacker);
						disposable0 = null;
						disposable0 = unpacker.ReadSubtree();
						try
						{
							localResult0 = this._serializer0.UnpackFrom(disposable0);
						}
						finally
						{
							if ((disposable0 != null))
							{
								disposable0.Dispose();
							}
						}
					}
				}
				if ((localResult0 != null))
				{
					result.ActiveRaidBosses = localResult0;
				}
				nullCheck0 = (nullCheck0 + 1);
				uint[] localResult1 = default(uint[]);
				localResult1 = null;
				if ((nullCheck0 < data_Count))
				{
					if ((unpacker.Read() == false))
					{
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(1);
					}
					if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
								== false))
					{
						localResult1 = this._serializer1.UnpackFrom(unpacker);
					}
					else
					{
						MsgPack.Unpacker disposable1 = default(MsgPack.Unpacker);
						disposable1 = null;
						disposable1 = unpacker.ReadSubtree();
						try
						{
							localResult1 = this._serializer1.UnpackFrom(disposable1);
						}
						finally
						{
							if ((disposable1 != null))
							{
								disposable1.Dispose();
							}
						}
					}
				}
				if ((localResult1 != null))
				{
					result.BoostCharacterIDs = localResult1;
				}
				nullCheck0 = (nullCheck0 + 1);
				System.Nullable<uint> localResult2 = default(System.Nullable<uint>);
				localResult2 = default(System.Nullable<uint>);
				if ((nullCheck0 < data_Count))
				{
					localResult2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.IndexResponse), "UInt32 CurrentDay");
				}
				if (localResult2.HasValue)
				{
					result.CurrentDay = localResult2.Value;
				}
				nullCheck0 = (nullCheck0 + 1);
				global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError localResult3 = default(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError);
				localResult3 = null;
				if ((nullCheck0 < data_Count))
				{
					if ((unpacker.Read() == false))
					{
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(3);
					}
					if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
								== false))
					{
						localResult3 = this._serializer3.UnpackFrom(unpacker);
					}
					else
					{
						MsgPack.Unpacker disposable2 = default(MsgPack.Unpacker);
						disposable2 = null;
						disposable2 = unpacker.ReadSubtree();
						try
						{
							localResult3 = this._serializer3.UnpackFrom(disposable2);
						}
						finally
						{
							if ((disposable2 != null))
							{
								disposable2.Dispose();
							}
						}
					}
				}
				if ((localResult3 != null))
				{
					result.Error = localResult3;
				}
				nullCheck0 = (nullCheck0 + 1);
				global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss[] localResult4 = default(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss[]);
				localResult4 = null;
				if ((nullCheck0 < data_Count))
				{
					if ((unpacker.Read() == false))
					{
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(4);
					}
					if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
								== false))
					{
						localResult4 = this._serializer0.UnpackFrom(unpacker);
					}
					else
					{
						MsgPack.Unpacker disposable3 = default(MsgPack.Unpacker);
						disposable3 = null;
						disposable3 = unpacker.ReadSubtree();
						try
						{
							localResult4 = this._serializer0.UnpackFrom(disposable3);
						}
						finally
						{
							if ((disposable3 != null))
							{
								disposable3.Dispose();
							}
						}
					}
				}
				if ((localResult4 != null))
				{
					result.EscapedRaidBosses = localResult4;
				}
				nullCheck0 = (nullCheck0 + 1);
				global::Elsavio.Core.WebApi.Response.Guild.Guild localResult5 = default(global::Elsavio.Core.WebApi.Response.Guild.Guild);
				localResult5 = null;
				if ((nullCheck0 < data_Count))
				{
					if ((unpacker.Read() == false))
					{
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(5);
					}
					if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
								== false))
					{
						localResult5 = this._serializer4.UnpackFrom(unpacker);
					}
					else
					{
						MsgPack.Unpacker disposable4 = default(MsgPack.Unpacker);
						disposable4 = null;
						disposable4 = unpacker.ReadSubtree();
						try
						{
							localResult5 = this._serializer4.UnpackFrom(disposable4);
						}
						finally
						{
							if ((disposable4 != null))
							{
								disposable4.Dispose();
							}
						}
					}
				}
				if ((localResult5 != null))
				{
					result.Guild = localResult5;
				}
				nullCheck0 = (nullCheck0 + 1);
				System.Nullable<uint> localResult7 = default(System.Nullable<uint>);
				localResult7 = default(System.Nullable<uint>);
				if ((nullCheck0 < data_Count))
				{
					localResult7 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.IndexResponse), "UInt32 GuildRankingID");
				}
				if (localResult7.HasValue)
				{
					result.GuildRankingID = localResult7.Value;
				}
				nullCheck0 = (nullCheck0 + 1);
				System.Nullable<bool> localResult8 = default(System.Nullable<bool>);
				localResult8 = default(System.Nullable<bool>);
				if ((nullCheck0 < data_Count))
				{
					localResult8 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.IndexResponse), "Boolean IsFeverTime");
				}
				if (localResult8.HasValue)
				{
					result.IsFeverTime = localResult8.Value;
				}
				nullCheck0 = (nullCheck0 + 1);
				global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse[] localResult9 = default(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse[]);
				localResult9 = null;
				if ((nullCheck0 < data_Count))
				{
					if ((unpacker.Read() == false))
					{
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(8);
					}
					if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
								== false))
					{
						localResult9 = this._serializer6.UnpackFrom(unpacker);
					}
					else
					{
						MsgPack.Unpacker disposable5 = default(MsgPack.Unpacker);
						disposable5 = null;
						disposable5 = unpacker.ReadSubtree();
						try
						{
							localResult9 = this._serializer6.UnpackFrom(disposable5);
						}
						finally
						{
							if ((disposable5 != null))
							{
								disposable5.Dispose();
							}
						}
					}
				}
				if ((localResult9 != null))
				{
					result.MyForceActivities = localResult9;
				}
				nullCheck0 = (nullCheck0 + 1);
				global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse[] localResult10 = default(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse[]);
				localResult10 = null;
				if ((nullCheck0 < data_Count))
				{
					if ((unpacker.Read() == false))
					{
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(9);
					}
					if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
								== false))
					{
						localResult10 = this._serializer6.UnpackFrom(unpacker);
					}
					else
					{
						MsgPack.Unpacker disposable6 = default(MsgPack.Unpacker);
						disposable6 = null;
						disposable6 = unpacker.ReadSubtree();
						try
						{
							localResult10 = this._serializer6.UnpackFrom(disposable6);
						}
						finally
						{
							if ((disposable6 != null))
							{
								disposable6.Dispose();
							}
						}
					}
				}
				if ((localResult10 != null))
				{
					result.OtherForceActivities = localResult10;
				}
				nullCheck0 = (nullCheck0 + 1);
				System.Nullable<uint> localResult11 = default(System.Nullable<uint>);
				localResult11 = default(System.Nullable<uint>);
				if ((nullCheck0 < data_Count))
				{
					localResult11 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.IndexResponse), "UInt32 PlayerRankingID");
				}
				if (localResult11.HasValue)
				{
					result.PlayerRankingID = localResult11.Value;
				}
				nullCheck0 = (nullCheck0 + 1);
				global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss[] localResult12 = default(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss[]);
				localResult12 = null;
				if ((nullCheck0 < data_Count))
				{
					if ((unpacker.Read() == false))
					{
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(11);
					}
					if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
								== false))
					{
						localResult12 = this._serializer0.UnpackFrom(unpacker);
					}
					else
					{
						MsgPack.Unpacker disposable7 = default(MsgPack.Unpacker);
						disposable7 = null;
						disposable7 = unpacker.ReadSubtree();
						try
						{
							localResult12 = this._serializer0.UnpackFrom(disposable7);
						}
						finally
						{
							if ((disposable7 != null))
							{
								disposable7.Dispose();
							}
						}
					}
				}
				if ((localResult12 != null))
				{
					result.RewardUnreceivedRaidBosses = localResult12;
				}
				nullCheck0 = (nullCheck0 + 1);
				uint[] localResult13 = default(uint[]);
				localResult13 = null;
				if ((nullCheck0 < data_Count))
				{
					if ((unpacker.Read() == false))
					{
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(12);
					}
					if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
								== false))
					{
						localResult13 = this._serializer1.UnpackFrom(unpacker);
					}
					else
					{
						MsgPack.Unpacker disposable8 = default(MsgPack.Unpacker);
						disposable8 = null;
						disposable8 = unpacker.ReadSubtree();
						try
						{
							localResult13 = this._serializer1.UnpackFrom(disposable8);
						}
						finally
						{
							if ((disposable8 != null))
							{
								disposable8.Dispose();
							}
						}
					}
				}
				if ((localResult13 != null))
				{
					result.TodayDailyBoostCharacterIDs = localResult13;
				}
				nullCheck0 = (nullCheck0 + 1);
			}
			else
			{
				int data_Count0 = default(int);
				data_Count0 = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				for (int i = 0; (i < data_Count0); i = (i + 1))
				{
					string name = default(string);
					name = null;
					string nullCheck1 = default(string);
					nullCheck1 = null;
					nullCheck1 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.IndexResponse), "MemberName");
					if ((nullCheck1 != null))
					{
						name = nullCheck1;
					}
					else
					{
						throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
					}
					if ((name == "TodayDailyBoostCharacterIDs"))
					{
						uint[] localResult14 = default(uint[]);
						localResult14 = null;
						if ((unpacker.Read() == false))
						{
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
									== false))
						{
							localResult14 = this._serializer1.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker disposable9 = default(MsgPack.Unpacker);
							disposable9 = null;
							disposable9 = unpacker.ReadSubtree();
							try
							{
								localResult14 = this._serializer1.UnpackFrom(disposable9);
							}
							finally
							{
								if ((disposable9 != null))
								{
									disposable9.Dispose();
								}
							}
						}
						if ((localResult14 != null))
						{
							result.TodayDailyBoostCharacterIDs = localResult14;
						}
					}
					else if ((name == "RewardUnreceivedRaidBosses"))
					{
						global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss[] localResult15 = default(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss[]);
						localResult15 = null;
						if ((unpacker.Read() == false))
						{
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
									== false))
						{
							localResult15 = this._serializer0.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker disposable10 = default(MsgPack.Unpacker);
							disposable10 = null;
							disposable10 = unpacker.ReadSubtree();
							try
							{
								localResult15 = this._serializer0.UnpackFrom(disposable10);
							}
							finally
							{
								if ((disposable10 != null))
								{
									disposable10.Dispose();
								}
							}
						}
						if ((localResult15 != null))
						{
							result.RewardUnreceivedRaidBosses = localResult15;
						}
					}
					else if ((name == "PlayerRankingID"))
					{
						System.Nullable<uint> localResult16 = default(System.Nullable<uint>);
						localResult16 = default(System.Nullable<uint>);
						localResult16 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.IndexResponse), "UInt32 PlayerRankingID");
						if (localResult16.HasValue)
						{
							result.PlayerRankingID = localResult16.Value;
						}
					}
					else if ((name == "OtherForceActivities"))
					{
						global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse[] localResult17 = default(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse[]);
						localResult17 = null;
						if ((unpacker.Read() == false))
						{
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
									== false))
						{
							localResult17 = this._serializer6.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker disposable11 = default(MsgPack.Unpacker);
							disposable11 = null;
							disposable11 = unpacker.ReadSubtree();
							try
							{
								localResult17 = this._serializer6.UnpackFrom(disposable11);
							}
							finally
							{
								if ((disposable11 != null))
								{
									disposable11.Dispose();
								}
							}
						}
						if ((localResult17 != null))
						{
							result.OtherForceActivities = localResult17;
						}
					}
					else if ((name == "MyForceActivities"))
					{
						global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse[] localResult18 = default(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventForceActivityResponse[]);
						localResult18 = null;
						if ((unpacker.Read() == false))
						{
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
									== false))
						{
							localResult18 = this._serializer6.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker disposable12 = default(MsgPack.Unpacker);
							disposable12 = null;
							disposable12 = unpacker.ReadSubtree();
							try
							{
								localResult18 = this._serializer6.UnpackFrom(disposable12);
							}
							finally
							{
								if ((disposable12 != null))
								{
									disposable12.Dispose();
								}
							}
						}
						if ((localResult18 != null))
						{
							result.MyForceActivities = localResult18;
						}
					}
					else if ((name == "IsFeverTime"))
					{
						System.Nullable<bool> localResult19 = default(System.Nullable<bool>);
						localResult19 = default(System.Nullable<bool>);
						localResult19 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.IndexResponse), "Boolean IsFeverTime");
						if (localResult19.HasValue)
						{
							result.IsFeverTime = localResult19.Value;
						}
					}
					else if ((name == "GuildRankingID"))
					{
						System.Nullable<uint> localResult20 = default(System.Nullable<uint>);
						localResult20 = default(System.Nullable<uint>);
						localResult20 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.IndexResponse), "UInt32 GuildRankingID");
						if (localResult20.HasValue)
						{
							result.GuildRankingID = localResult20.Value;
						}
					}
					else if ((name == "Guild"))
					{
						global::Elsavio.Core.WebApi.Response.Guild.Guild localResult21 = default(global::Elsavio.Core.WebApi.Response.Guild.Guild);
						localResult21 = null;
						if ((unpacker.Read() == false))
						{
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
									== false))
						{
							localResult21 = this._serializer4.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker disposable13 = default(MsgPack.Unpacker);
							disposable13 = null;
							disposable13 = unpacker.ReadSubtree();
							try
							{
								localResult21 = this._serializer4.UnpackFrom(disposable13);
							}
							finally
							{
								if ((disposable13 != null))
								{
									disposable13.Dispose();
								}
							}
						}
						if ((localResult21 != null))
						{
							result.Guild = localResult21;
						}
					}
					else if ((name == "EscapedRaidBosses"))
					{
						global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss[] localResult22 = default(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss[]);
						localResult22 = null;
						if ((unpacker.Read() == false))
						{
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
									== false))
						{
							localResult22 = this._serializer0.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker disposable14 = default(MsgPack.Unpacker);
							disposable14 = null;
							disposable14 = unpacker.ReadSubtree();
							try
							{
								localResult22 = this._serializer0.UnpackFrom(disposable14);
							}
							finally
							{
								if ((disposable14 != null))
								{
									disposable14.Dispose();
								}
							}
						}
						if ((localResult22 != null))
						{
							result.EscapedRaidBosses = localResult22;
						}
					}
					else if ((name == "Error"))
					{
						global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError localResult23 = default(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError);
						localResult23 = null;
						if ((unpacker.Read() == false))
						{
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
									== false))
						{
							localResult23 = this._serializer3.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker disposable15 = default(MsgPack.Unpacker);
							disposable15 = null;
							disposable15 = unpacker.ReadSubtree();
							try
							{
								localResult23 = this._serializer3.UnpackFrom(disposable15);
							}
							finally
							{
								if ((disposable15 != null))
								{
									disposable15.Dispose();
								}
							}
						}
						if ((localResult23 != null))
						{
							result.Error = localResult23;
						}
					}
					else if ((name == "CurrentDay"))
					{
						System.Nullable<uint> localResult24 = default(System.Nullable<uint>);
						localResult24 = default(System.Nullable<uint>);
						localResult24 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.IndexResponse), "UInt32 CurrentDay");
						if (localResult24.HasValue)
						{
							result.CurrentDay = localResult24.Value;
						}
					}
					else if ((name == "BoostCharacterIDs"))
					{
						uint[] localResult25 = default(uint[]);
						localResult25 = null;
						if ((unpacker.Read() == false))
						{
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
									== false))
						{
							localResult25 = this._serializer1.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker disposable16 = default(MsgPack.Unpacker);
							disposable16 = null;
							disposable16 = unpacker.ReadSubtree();
							try
							{
								localResult25 = this._serializer1.UnpackFrom(disposable16);
							}
							finally
							{
								if ((disposable16 != null))
								{
									disposable16.Dispose();
								}
							}
						}
						if ((localResult25 != null))
						{
							result.BoostCharacterIDs = localResult25;
						}
					}
					else if ((name == "ActiveRaidBosses"))
					{
						global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss[] localResult26 = default(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss[]);
						localResult26 = null;
						if ((unpacker.Read() == false))
						{
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
									== false))
						{
							localResult26 = this._serializer0.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker disposable17 = default(MsgPack.Unpacker);
							disposable17 = null;
							disposable17 = unpacker.ReadSubtree();
							try
							{
								localResult26 = this._serializer0.UnpackFrom(disposable17);
							}
							finally
							{
								if ((disposable17 != null))
								{
									disposable17.Dispose();
								}
							}
						}
						if ((localResult26 != null))
						{
							result.ActiveRaidBosses = localResult26;
						}
					}
					else
					{
						unpacker.Skip();
					}
				}
			}
			return result;
		}
		
		private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse)
		{
			if (condition)
			{
				return whenTrue;
			}
			else
			{
				return whenFalse;
			}
		}
	}
}
