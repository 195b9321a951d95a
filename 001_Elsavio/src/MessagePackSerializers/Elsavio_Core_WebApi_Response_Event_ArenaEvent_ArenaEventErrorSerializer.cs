namespace Elsavio.MessagePackSerializers
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
	[System.Diagnostics.DebuggerNonUserCodeAttribute]
	public class Elsavio_Core_WebApi_Response_Event_ArenaEvent_ArenaEventErrorSerializer : MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError>
	{
		private MsgPack.Serialization.MessagePackSerializer<bool>
			_serializer0;
		
		public Elsavio_Core_WebApi_Response_Event_ArenaEvent_ArenaEventErrorSerializer(MsgPack.Serialization.SerializationContext context) : 
				base(context)
		{
			MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
			schema0 = null;
			this._serializer0 = context.GetSerializer<bool>(schema0);
		}
		
		protected override void PackToCore(MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError objectTree)
		{
			packer.PackArrayHeader(5);
			this._serializer0.PackTo(packer, objectTree.CannotShow);
			this._serializer0.PackTo(packer, objectTree.DepartmentNotFound);
			this._serializer0.PackTo(packer, objectTree.ExsitsSamaCahracterAnotherDeck);
			this._serializer0.PackTo(packer, objectTree.NoNeedRecoverArenaEventBP);
			this._serializer0.PackTo(packer, objectTree.NoReceivableEventPoint);
		}
		
		protected override global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError UnpackFromCore(MsgPack.Unpacker unpacker)
		{
			global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError result = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError);
			result = new global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError();
			if (unpacker.IsArrayHeader)
			{
				int nullable0 = 0;
				int itemsCount = 0;
				itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				global::System.Nullable<bool> nullable1 = default(global::System.Nullable<bool>);
				global::System.Nullable<bool> nullable2 = default(global::System.Nullable<bool>);
				global::System.Nullable<bool> nullable3 = default(global::System.Nullable<bool>);
				global::System.Nullable<bool> nullable4 = default(global::System.Nullable<bool>);
				global::System.Nullable<bool> nullable5 = default(global::System.Nullable<bool>);
				nullable1 = default(global::System.Nullable<bool>);
				if ((nullable0 < itemsCount))
				{
					nullable1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError), "Boolean CannotShow");
				}
				if (nullable1.HasValue)
				{
					result.CannotShow = nullable1.Value;
				}
				nullable0 = (nullable0 + 1);
				nullable2 = default(global::System.Nullable<bool>);
				if ((nullable0 < itemsCount))
				{
					nullable2 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError), "Boolean DepartmentNotFound");
				}
				if (nullable2.HasValue)
				{
					result.DepartmentNotFound = nullable2.Value;
				}
				nullable0 = (nullable0 + 1);
				nullable3 = default(global::System.Nullable<bool>);
				if ((nullable0 < itemsCount))
				{
					nullable3 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError), "Boolean ExsitsSamaCahracterAnotherDeck");
				}
				if (nullable3.HasValue)
				{
					result.ExsitsSamaCahracterAnotherDeck = nullable3.Value;
				}
				nullable0 = (nullable0 + 1);
				nullable4 = default(global::System.Nullable<bool>);
				if ((nullable0 < itemsCount))
				{
					nullable4 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError), "Boolean NoNeedRecoverArenaEventBP");
				}
				if (nullable4.HasValue)
				{
					result.NoNeedRecoverArenaEventBP = nullable4.Value;
				}
				nullable0 = (nullable0 + 1);
				nullable5 = default(global::System.Nullable<bool>);
				if ((nullable0 < itemsCount))
				{
					nullable5 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError), "Boolean NoReceivableEventPoint");
				}
				if (nullable5.HasValue)
				{
					result.NoReceivableEventPoint = nullable5.Value;
				}
				nullable0 = (nullable0 + 1);
			}
			else
			{
				int nullable6 = 0;
				nullable6 = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				for (int nullable7 = 0; (nullable7 < nullable6); nullable7 = (nullable7 + 1))
				{
					string nullable8 = null;
					string nullable9 = null;
					nullable9 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError), "MemberName");
					if ((nullable9 != null))
					{
						nullable8 = nullable9;
					}
					else
					{
						throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
					}
					if ((nullable8 == "NoReceivableEventPoint"))
					{
						global::System.Nullable<bool> nullable10 = default(global::System.Nullable<bool>);
						nullable10 = default(global::System.Nullable<bool>);
						nullable10 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError), "Boolean NoReceivableEventPoint");
						if (nullable10.HasValue)
						{
							result.NoReceivableEventPoint = nullable10.Value;
						}
					}
					else
					{
						if ((nullable8 == "NoNeedRecoverArenaEventBP"))
						{
							global::System.Nullable<bool> nullable11 = default(global::System.Nullable<bool>);
							nullable11 = default(global::System.Nullable<bool>);
							nullable11 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError), "Boolean NoNeedRecoverArenaEventBP");
							if (nullable11.HasValue)
							{
								result.NoNeedRecoverArenaEventBP = nullable11.Value;
							}
						}
						else
						{
							if ((nullable8 == "ExsitsSamaCahracterAnotherDeck"))
							{
								global::System.Nullable<bool> nullable12 = default(global::System.Nullable<bool>);
								nullable12 = default(global::System.Nullable<bool>);
								nullable12 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError), "Boolean ExsitsSamaCahracterAnotherDeck");
								if (nullable12.HasValue)
								{
									result.ExsitsSamaCahracterAnotherDeck = nullable12.Value;
								}
							}
							else
							{
								if ((nullable8 == "DepartmentNotFound"))
								{
									global::System.Nullable<bool> nullable13 = default(global::System.Nullable<bool>);
									nullable13 = default(global::System.Nullable<bool>);
									nullable13 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError), "Boolean DepartmentNotFound");
									if (nullable13.HasValue)
									{
										result.DepartmentNotFound = nullable13.Value;
									}
								}
								else
								{
									if ((nullable8 == "CannotShow"))
									{
										global::System.Nullable<bool> nullable14 = default(global::System.Nullable<bool>);
										nullable14 = default(global::System.Nullable<bool>);
										nullable14 = MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventError), "Boolean CannotShow");
										if (nullable14.HasValue)
										{
											result.CannotShow = nullable14.Value;
										}
									}
									else
									{
										unpacker.Skip();
									}
								}
							}
						}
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
