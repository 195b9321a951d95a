namespace Elsavio.MessagePackSerializers
{
	

	[System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
	public class Elsavio_Core_WebApi_Response_Event_ArenaEvent_ArenaEventPlayerHistorySerializer : MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayerHistory>
	{
		
		private MsgPack.Serialization.MessagePackSerializer<uint> _serializer0;
		
		private MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer> _serializer1;
		
		private MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.Event.ArenaEvent.Enums.OffenseOrDefense> _serializer2;
		
		private MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.Battle.VictoryOrDefeat> _serializer3;
		
		private MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.Event.ArenaEvent.Enums.OffenseOrDefense>> _serializer4;
		
		private MsgPack.Serialization.MessagePackSerializer<global::System.Nullable<global::Elsavio.Core.Game.Battle.VictoryOrDefeat>> _serializer5;
		
		public Elsavio_Core_WebApi_Response_Event_ArenaEvent_ArenaEventPlayerHistorySerializer(MsgPack.Serialization.SerializationContext context) : 
				base(context)
		{
			MsgPack.Serialization.PolymorphismSchema schema0 = default(MsgPack.Serialization.PolymorphismSchema);
			schema0 = null;
			this._serializer0 = context.GetSerializer<uint>(schema0);
			MsgPack.Serialization.PolymorphismSchema schema1 = default(MsgPack.Serialization.PolymorphismSchema);
			schema1 = null;
			this._serializer1 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer>(schema1);
			this._serializer2 = context.GetSerializer<global::Elsavio.Core.Game.Event.ArenaEvent.Enums.OffenseOrDefense>(MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.Event.ArenaEvent.Enums.OffenseOrDefense), MsgPack.Serialization.EnumMemberSerializationMethod.Default));
			this._serializer3 = context.GetSerializer<global::Elsavio.Core.Game.Battle.VictoryOrDefeat>(MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.Battle.VictoryOrDefeat), MsgPack.Serialization.EnumMemberSerializationMethod.Default));
			MsgPack.Serialization.PolymorphismSchema schema2 = default(MsgPack.Serialization.PolymorphismSchema);
			schema2 = null;
			this._serializer4 = context.GetSerializer<global::System.Nullable<global::Elsavio.Core.Game.Event.ArenaEvent.Enums.OffenseOrDefense>>(schema2);
			MsgPack.Serialization.PolymorphismSchema schema3 = default(MsgPack.Serialization.PolymorphismSchema);
			schema3 = null;
			this._serializer5 = context.GetSerializer<global::System.Nullable<global::Elsavio.Core.Game.Battle.VictoryOrDefeat>>(schema3);
		}
		
		protected override void PackToCore(MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayerHistory objectTree)
		{
			packer.PackArrayHeader(6);
			this._serializer0.PackTo(packer, objectTree.AddPoint);
			this._serializer1.PackTo(packer, objectTree.ArenaEventPlayer);
			this._serializer0.PackTo(packer, objectTree.CreatedAt);
			this._serializer2.PackTo(packer, objectTree.OffenseOrDefense);
			this._serializer1.PackTo(packer, objectTree.OpponentArenaEventPlayer);
			this._serializer3.PackTo(packer, objectTree.VictoryOrDefeat);
		}
		
		protected override global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayerHistory UnpackFromCore(MsgPack.Unpacker unpacker)
		{
			global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayerHistory result = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayerHistory);
			result = new global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayerHistory();
			if (unpacker.IsArrayHeader)
			{
				int nullable0 = 0;
				int itemsCount = 0;
				itemsCount = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				global::System.Nullable<uint> nullable1 = default(global::System.Nullable<uint>);
				global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer nullable2 = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer);
				MsgPack.Unpacker nullable3 = default(MsgPack.Unpacker);
				global::System.Nullable<uint> nullable4 = default(global::System.Nullable<uint>);
				global::System.Nullable<global::Elsavio.Core.Game.Event.ArenaEvent.Enums.OffenseOrDefense> nullable5 = default(global::System.Nullable<global::Elsavio.Core.Game.Event.ArenaEvent.Enums.OffenseOrDefense>);
				MsgPack.Unpacker nullable6 = default(MsgPack.Unpacker);
				global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer nullable7 = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer);
				MsgPack.Unpacker nullable8 = default(MsgPack.Unpacker);
				global::System.Nullable<global::Elsavio.Core.Game.Battle.VictoryOrDefeat> nullable9 = default(global::System.Nullable<global::Elsavio.Core.Game.Battle.VictoryOrDefeat>);
				MsgPack.Unpacker nullable10 = default(MsgPack.Unpacker);
				nullable1 = default(global::System.Nullable<uint>);
				if ((nullable0 < itemsCount))
				{
					nullable1 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayerHistory), "UInt32 AddPoint");
				}
				if (nullable1.HasValue)
				{
					result.AddPoint = nullable1.Value;
				}
				nullable0 = (nullable0 + 1);
				nullable2 = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer);
				if ((nullable0 < itemsCount))
				{
					if ((unpacker.Read() == false))
					{
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(1);
					}
					if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
								== false))
					{
						nullable2 = this._serializer1.UnpackFrom(unpacker);
					}
					else
					{
						nullable3 = null;
						nullable3 = unpacker.ReadSubtree();
						try
						{
							nullable2 = this._serializer1.UnpackFrom(nullable3);
						}
						finally
						{
							if ((nullable3 != null))
							{
								nullable3.Dispose();
							}
						}
					}
				}
				if ((nullable2 != null))
				{
					result.ArenaEventPlayer = nullable2;
				}
				nullable0 = (nullable0 + 1);
				nullable4 = default(global::System.Nullable<uint>);
				if ((nullable0 < itemsCount))
				{
					nullable4 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayerHistory), "UInt32 CreatedAt");
				}
				if (nullable4.HasValue)
				{
					result.CreatedAt = nullable4.Value;
				}
				nullable0 = (nullable0 + 1);
				nullable5 = default(global::System.Nullable<global::Elsavio.Core.Game.Event.ArenaEvent.Enums.OffenseOrDefense>);
				if ((nullable0 < itemsCount))
				{
					if ((unpacker.Read() == false))
					{
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(3);
					}
					if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
								== false))
					{
						nullable5 = this._serializer4.UnpackFrom(unpacker);
					}
					else
					{
						nullable6 = null;
						nullable6 = unpacker.ReadSubtree();
						try
						{
							nullable5 = this._serializer4.UnpackFrom(nullable6);
						}
						finally
						{
							if ((nullable6 != null))
							{
								nullable6.Dispose();
							}
						}
					}
				}
				if (nullable5.HasValue)
				{
					result.OffenseOrDefense = nullable5.Value;
				}
				nullable0 = (nullable0 + 1);
				nullable7 = default(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer);
				if ((nullable0 < itemsCount))
				{
					if ((unpacker.Read() == false))
					{
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(4);
					}
					if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
								== false))
					{
						nullable7 = this._serializer1.UnpackFrom(unpacker);
					}
					else
					{
						nullable8 = null;
						nullable8 = unpacker.ReadSubtree();
						try
						{
							nullable7 = this._serializer1.UnpackFrom(nullable8);
						}
						finally
						{
							if ((nullable8 != null))
							{
								nullable8.Dispose();
							}
						}
					}
				}
				if ((nullable7 != null))
				{
					result.OpponentArenaEventPlayer = nullable7;
				}
				nullable0 = (nullable0 + 1);
				nullable9 = default(global::System.Nullable<global::Elsavio.Core.Game.Battle.VictoryOrDefeat>);
				if ((nullable0 < itemsCount))
				{
					if ((unpacker.Read() == false))
					{
						throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(5);
					}
					if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
								== false))
					{
						nullable9 = this._serializer5.UnpackFrom(unpacker);
					}
					else
					{
						nullable10 = null;
						nullable10 = unpacker.ReadSubtree();
						try
						{
							nullable9 = this._serializer5.UnpackFrom(nullable10);
						}
						finally
						{
							if ((nullable10 != null))
							{
								nullable10.Dispose();
							}
						}
					}
				}
				if (nullable9.HasValue)
				{
					result.VictoryOrDefeat = nullable9.Value;
				}
				nullable0 = (nullable0 + 1);
			}
			else
			{
				int nullable11 = 0;
				nullable11 = MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
				for (int nullable12 = 0; (nullable12 < nullable11); nullable12 = (nullable12 + 1))
				{
					string nullable13 = null;
					string nullable14 = null;
					nullable14 = MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayerHistory), "MemberName");
					if ((nullable14 != null))
					{
						nullable13 = nullable14;
					}
					else
					{
						throw MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
					}
					if ((nullable13 == "VictoryOrDefeat"))
					{
						global::System.Nullable<global::Elsavio.Core.Game.Battle.VictoryOrDefeat> nullable15 = default(global::System.Nullable<global::Elsavio.Core.Game.Battle.VictoryOrDefeat>);
						nullable15 = default(global::System.Nullable<Elsavio.Core.Game.Battle.VictoryOrDefeat>);
						if ((unpacker.Read() == false))
						{
							throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(nullable12);
						}
						if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
									== false))
						{
							nullable15 = this._serializer5.UnpackFrom(unpacker);
						}
						else
						{
							MsgPack.Unpacker nullable16 = default(MsgPack.Unpacker);
							nullable16 = null;
							nullable16 = unpacker.ReadSubtree();
							try
							{
								nullable15 = this._serializer5.UnpackFrom(nullable16);
							}
							finally
							{
								if ((nullable16 != null))
								{
									nullable16.Dispose();
								}
							}
						}
						if (nullable15.HasValue)
						{
							result.VictoryOrDefeat = nullable15.Value;
						}
					}
					else
					{
						if ((nullable13 == "OpponentArenaEventPlayer"))
						{
							global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer nullable17 = null;
							if ((unpacker.Read() == false))
							{
								throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(nullable12);
							}
							if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
										== false))
							{
								nullable17 = this._serializer1.UnpackFrom(unpacker);
							}
							else
							{
								MsgPack.Unpacker nullable18 = default(MsgPack.Unpacker);
								nullable18 = null;
								nullable18 = unpacker.ReadSubtree();
								try
								{
									nullable17 = this._serializer1.UnpackFrom(nullable18);
								}
								finally
								{
									if ((nullable18 != null))
									{
										nullable18.Dispose();
									}
								}
							}
							if ((nullable17 != null))
							{
								result.OpponentArenaEventPlayer = nullable17;
							}
						}
						else
						{
							if ((nullable13 == "OffenseOrDefense"))
							{
								global::System.Nullable<global::Elsavio.Core.Game.Event.ArenaEvent.Enums.OffenseOrDefense> nullable19 = default(global::System.Nullable<global::Elsavio.Core.Game.Event.ArenaEvent.Enums.OffenseOrDefense>);
								nullable19 = default(global::System.Nullable<global::Elsavio.Core.Game.Event.ArenaEvent.Enums.OffenseOrDefense>);
								if ((unpacker.Read() == false))
								{
									throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(nullable12);
								}
								if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
											== false))
								{
									nullable19 = this._serializer4.UnpackFrom(unpacker);
								}
								else
								{
									MsgPack.Unpacker nullable20 = default(MsgPack.Unpacker);
									nullable20 = null;
									nullable20 = unpacker.ReadSubtree();
									try
									{
										nullable19 = this._serializer4.UnpackFrom(nullable20);
									}
									finally
									{
										if ((nullable20 != null))
										{
											nullable20.Dispose();
										}
									}
								}
								if (nullable19.HasValue)
								{
									result.OffenseOrDefense = nullable19.Value;
								}
							}
							else
							{
								if ((nullable13 == "CreatedAt"))
								{
									global::System.Nullable<uint> nullable21 = default(global::System.Nullable<uint>);
									nullable21 = default(global::System.Nullable<uint>);
									nullable21 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayerHistory), "UInt32 CreatedAt");
									if (nullable21.HasValue)
									{
										result.CreatedAt = nullable21.Value;
									}
								}
								else
								{
									if ((nullable13 == "ArenaEventPlayer"))
									{
										global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayer nullable22 = null;
										if ((unpacker.Read() == false))
										{
											throw MsgPack.Serialization.SerializationExceptions.NewMissingItem(nullable12);
										}
										if (((unpacker.IsArrayHeader || unpacker.IsMapHeader) 
													== false))
										{
											nullable22 = this._serializer1.UnpackFrom(unpacker);
										}
										else
										{
											MsgPack.Unpacker nullable23 = default(MsgPack.Unpacker);
											nullable23 = null;
											nullable23 = unpacker.ReadSubtree();
											try
											{
												nullable22 = this._serializer1.UnpackFrom(nullable23);
											}
											finally
											{
												if ((nullable23 != null))
												{
													nullable23.Dispose();
												}
											}
										}
										if ((nullable22 != null))
										{
											result.ArenaEventPlayer = nullable22;
										}
									}
									else
									{
										if ((nullable13 == "AddPoint"))
										{
											global::System.Nullable<uint> nullable24 = default(global::System.Nullable<uint>);
											nullable24 = default(global::System.Nullable<uint>);
											nullable24 = MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventPlayerHistory), "UInt32 AddPoint");
											if (nullable24.HasValue)
											{
												result.AddPoint = nullable24.Value;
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
