namespace Elsavio.MessagePackSerializers
{
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
	[System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public class Elsavio_Core_WebApi_Response_Event_HanbokoEvent_ReceiveRaidBossRewardResponseSerializer : MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.ReceiveRaidBossRewardResponse>
	{
		
		private MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[]> _serializer0;

		private MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError> _serializer1;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Elsavio_Core_WebApi_Response_Event_HanbokoEvent_ReceiveRaidBossRewardResponseSerializer"/> class.
		/// </summary>
		/// <param name="context">The serialization context.</param>
		public Elsavio_Core_WebApi_Response_Event_HanbokoEvent_ReceiveRaidBossRewardResponseSerializer(MsgPack.Serialization.SerializationContext context) : 
				base(context)
		{
			MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
			schema0 = null;
			this._serializer0 = context.GetSerializer<Elsavio.Core.WebApi.Response.Possession.PossessionObject[]>(schema0);
			MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
			schema1 = null;
			this._serializer1 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError>(schema1);
		}
		
		protected override void PackToCore(MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.ReceiveRaidBossRewardResponse objectTree)
		{
			packer.PackArrayHeader(3);
			this._serializer0.PackTo(packer, objectTree.DiscoveryRewards);
			this._serializer0.PackTo(packer, objectTree.EntryRewards);
			this._serializer1.PackTo(packer, objectTree.Error);
		}
		
		protected override global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.ReceiveRaidBossRewardResponse UnpackFromCore(MsgPack.Unpacker unpacker)
		{
			global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.ReceiveRaidBossRewardResponse result = default(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.ReceiveRaidBossRewardResponse);
			result = new global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.ReceiveRaidBossRewardResponse();
			if (unpacker.IsArrayHeader)
			{
				int nullCheck0 = 0;
				int data_Count = default(int);
				data_Count = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[] localResult0 = default(global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[]);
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
					result.DiscoveryRewards = localResult0;
				}
				nullCheck0 = (nullCheck0 + 1);
				global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[] localResult1 = default(global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[]);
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
						localResult1 = this._serializer0.UnpackFrom(unpacker);
					}
					else
					{
						MsgPack.Unpacker disposable1 = default(MsgPack.Unpacker);
						disposable1 = null;
						disposable1 = unpacker.ReadSubtree();
						try
						{
							localResult1 = this._serializer0.UnpackFrom(disposable1);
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
					result.EntryRewards = localResult1;
				}
				nullCheck0 = (nullCheck0 + 1);
				global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError localResult2 = default(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError);
				localResult2 = null;
				if ((nullCheck0 < data_Count))
				{
					if ((unpacker.Read() == false))
					{
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(2);
					}
					if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
								== false))
					{
						localResult2 = this._serializer1.UnpackFrom(unpacker);
					}
					else
					{
						MsgPack.Unpacker disposable2 = default(MsgPack.Unpacker);
						disposable2 = null;
						disposable2 = unpacker.ReadSubtree();
						try
						{
							localResult2 = this._serializer1.UnpackFrom(disposable2);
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
				if ((localResult2 != null))
				{
					result.Error = localResult2;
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
					nullCheck1 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.ReceiveRaidBossRewardResponse), "MemberName");
					if ((nullCheck1 != null))
					{
						name = nullCheck1;
					}
					else
					{
						throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
					}
					if ((name == "Error"))
					{
						global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError localResult3 = default(global::Elsavio.Core.WebApi.Response.Event.HanbokoEvent.HanbokoEventError);
						localResult3 = null;
						if ((unpacker.Read() == false))
						{
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
									== false))
						{
							localResult3 = this._serializer1.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker disposable3 = default(MsgPack.Unpacker);
							disposable3 = null;
							disposable3 = unpacker.ReadSubtree();
							try
							{
								localResult3 = this._serializer1.UnpackFrom(disposable3);
							}
							finally
							{
								if ((disposable3 != null))
								{
									disposable3.Dispose();
								}
							}
						}
						if ((localResult3 != null))
						{
							result.Error = localResult3;
						}
					}
					else if ((name == "EntryRewards"))
					{
						global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[] localResult4 = default(global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[]);
						localResult4 = null;
						if ((unpacker.Read() == false))
						{
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
									== false))
						{
							localResult4 = this._serializer0.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker disposable4 = default(MsgPack.Unpacker);
							disposable4 = null;
							disposable4 = unpacker.ReadSubtree();
							try
							{
								localResult4 = this._serializer0.UnpackFrom(disposable4);
							}
							finally
							{
								if ((disposable4 != null))
								{
									disposable4.Dispose();
								}
							}
						}
						if ((localResult4 != null))
						{
							result.EntryRewards = localResult4;
						}
					}
					else if ((name == "DiscoveryRewards"))
					{
						global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[] localResult5 = default(global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[]);
						localResult5 = null;
						if ((unpacker.Read() == false))
						{
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
						}
						if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
									== false))
						{
							localResult5 = this._serializer0.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker disposable5 = default(MsgPack.Unpacker);
							disposable5 = null;
							disposable5 = unpacker.ReadSubtree();
							try
							{
								localResult5 = this._serializer0.UnpackFrom(disposable5);
							}
							finally
							{
								if ((disposable5 != null))
								{
									disposable5.Dispose();
								}
							}
						}
						if ((localResult5 != null))
						{
							result.DiscoveryRewards = localResult5;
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
