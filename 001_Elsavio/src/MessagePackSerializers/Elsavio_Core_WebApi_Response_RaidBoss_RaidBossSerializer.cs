/*
 * Converts the RaidBoss web API response object to and from MessagePack. The constructor asks the
 * SerializationContext for one serializer per member type and keeps each in a field, so later
 * calls never look them up again. PackToCore always writes a 23-item array in a fixed member
 * order. UnpackFromCore accepts that positional array, or a map from member name to value. In both
 * read paths the result starts as a new RaidBoss, and a member is overwritten only when the stream
 * supplies a non-null value for it, so absent or nil items keep the constructor's values.
 */
namespace Elsavio.MessagePackSerializers {
    #pragma warning disable 0618
    #pragma warning disable 1591
    
    /// <summary>
    /// Serializer for RaidBoss. The base MessagePackSerializer&lt;T&gt; calls the two overridden
    /// Core methods below to do the per-type work. DebuggerNonUserCode makes the debugger treat
    /// these members as non-user code, so stepping passes over them.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    public class Elsavio_Core_WebApi_Response_RaidBoss_RaidBossSerializer : global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss> {
        
        /// <summary>
        /// Byte serializer. PackToCore uses it for BattlePlayerNum (index 0) and Level (index 14).
        /// The unpack paths read both members through UnpackHelpers instead and never call this
        /// field.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<byte> _serializer0;
        
        /// <summary>
        /// Boolean serializer, shared by the four flags CanBattleWithoutBP, IsDefeated,
        /// IsDiscoveryGuild and IsDiscoveryPlayer when packing.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<bool> _serializer1;
        
        /// <summary>
        /// UInt32 serializer, shared by the nine non-nullable uint members when packing. The field
        /// chosen must match each member's declared type, so a member changed to uint? has to move
        /// to _serializer3.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<uint> _serializer2;
        
        /// <summary>
        /// Nullable UInt32 serializer for ComboTimeExpiredAt, OwnPlayerDamage and
        /// RemainingDamageToNextDamageRatioBonus. It lets a missing value be written as nil instead
        /// of needing a number.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<uint?> _serializer3;
        
        /// <summary>
        /// PossessionObject array serializer for the two reward lists. Along with _serializer7, it
        /// is the only cached serializer UnpackFromCore calls directly. Every other member there
        /// goes through UnpackHelpers.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[]> _serializer4;
        
        /// <summary>
        /// String serializer used by PackToCore for TagFlags and TextKey. A null string is handed
        /// to it as is.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<string> _serializer5;
        
        /// <summary>
        /// Non-nullable RaidBossGroupType serializer. Only PackToCore uses it, for Type at index
        /// 22. The constructor gives it an explicit enum serialization method.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.RaidBoss.RaidBossGroupType> _serializer6;
        
        /// <summary>
        /// Nullable RaidBossGroupType serializer, used only by UnpackFromCore to read Type. Reading
        /// into a nullable lets a nil item mean "no value", so Type then keeps its constructed
        /// value.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.Game.RaidBoss.RaidBossGroupType?> _serializer7;
        
        /// <summary>
        /// Resolves every member serializer from the given context and stores it in a field. The
        /// context therefore decides how nested types such as PossessionObject[] and the enum are
        /// handled for the life of this instance. The fields must be set before any pack or unpack
        /// call, which the constructor ensures.
        /// </summary>
        public Elsavio_Core_WebApi_Response_RaidBoss_RaidBossSerializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            // A null PolymorphismSchema asks for the context's plain serializer for the type, with
            // no polymorphic type information. Each schemaN local below follows the same pattern
            // for its own field.
            global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema0 = null;
            this._serializer0 = context.GetSerializer<byte>(schema0);
            global::MsgPack.Serialization.PolymorphismSchema schema1 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema1 = null;
            this._serializer1 = context.GetSerializer<bool>(schema1);
            global::MsgPack.Serialization.PolymorphismSchema schema2 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema2 = null;
            this._serializer2 = context.GetSerializer<uint>(schema2);
            global::MsgPack.Serialization.PolymorphismSchema schema3 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema3 = null;
            this._serializer3 = context.GetSerializer<uint?>(schema3);
            global::MsgPack.Serialization.PolymorphismSchema schema4 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema4 = null;
            // The reward array serializer comes from the same context. Both reward members share
            // this one instance when packing and when unpacking.
            this._serializer4 = context.GetSerializer<global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[]>(schema4);
            global::MsgPack.Serialization.PolymorphismSchema schema5 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema5 = null;
            this._serializer5 = context.GetSerializer<string>(schema5);
            // The enum serializer is requested with the method that
            // DetermineEnumSerializationMethod picks from the context and the RaidBossGroupType
            // type. EnumMemberSerializationMethod.Default means this member adds no override of
            // its own. So the context's or the type's own setting decides whether Type is written
            // by name or by underlying value.
            this._serializer6 = context.GetSerializer<global::Elsavio.Core.Game.RaidBoss.RaidBossGroupType>(global::MsgPack.Serialization.EnumMessagePackSerializerHelpers.DetermineEnumSerializationMethod(context, typeof(global::Elsavio.Core.Game.RaidBoss.RaidBossGroupType), global::MsgPack.Serialization.EnumMemberSerializationMethod.Default));
            global::MsgPack.Serialization.PolymorphismSchema schema7 = default(global::MsgPack.Serialization.PolymorphismSchema);
            schema7 = null;
            // The nullable enum serializer is resolved with a null schema and without the explicit
            // method used for _serializer6. UnpackFromCore reads Type through this one in both
            // layouts.
            this._serializer7 = context.GetSerializer<global::Elsavio.Core.Game.RaidBoss.RaidBossGroupType?>(schema7);
        }
        
        /// <summary>
        /// Writes objectTree as a positional array of 23 values with no member names, so any reader
        /// must rely on position alone. The order is alphabetical by member name and matches the
        /// fixed indexes in UnpackFromCore's array branch. Adding, removing or reordering a member
        /// means changing this sequence, the header count and those indexes together.
        /// </summary>
        protected override void PackToCore(global::MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss objectTree) {
            // The header count must equal the number of PackTo calls that follow. For example, 23
            // values run from index 0 (BattlePlayerNum) to index 22 (Type). A header that promised
            // more values than were written would leave a reader expecting items that never come.
            packer.PackArrayHeader(23);
            // Index 0. Each value goes through the cached serializer that matches its member type,
            // and the same field is reused for every member of that type.
            this._serializer0.PackTo(packer, objectTree.BattlePlayerNum);
            this._serializer1.PackTo(packer, objectTree.CanBattleWithoutBP);
            // Index 2, the first of the uint members written through _serializer2. Index 3
            // (ComboNum) reuses it.
            this._serializer2.PackTo(packer, objectTree.CharacterID);
            this._serializer2.PackTo(packer, objectTree.ComboNum);
            // Index 4, a uint? member. _serializer3 writes nil when it has no value, and the
            // reader then leaves the property unassigned.
            this._serializer3.PackTo(packer, objectTree.ComboTimeExpiredAt);
            this._serializer2.PackTo(packer, objectTree.CreatedAt);
            this._serializer2.PackTo(packer, objectTree.CurrentHP);
            // Indexes 7 and 8 are the reward arrays. Each is written as a nested value through
            // _serializer4, and how a null array comes out is up to that serializer.
            this._serializer4.PackTo(packer, objectTree.DiscoveryRewards);
            this._serializer4.PackTo(packer, objectTree.EntryRewards);
            this._serializer2.PackTo(packer, objectTree.EscapedAt);
            this._serializer2.PackTo(packer, objectTree.ID);
            // Indexes 11 to 13 are the three bool flags, in alphabetical order like the rest of
            // the sequence.
            this._serializer1.PackTo(packer, objectTree.IsDefeated);
            this._serializer1.PackTo(packer, objectTree.IsDiscoveryGuild);
            this._serializer1.PackTo(packer, objectTree.IsDiscoveryPlayer);
            // Index 14, the second byte member.
            this._serializer0.PackTo(packer, objectTree.Level);
            this._serializer2.PackTo(packer, objectTree.Lifetime);
            this._serializer2.PackTo(packer, objectTree.MaxHP);
            // Index 17, a nullable uint written through _serializer3 like indexes 4 and 19.
            this._serializer3.PackTo(packer, objectTree.OwnPlayerDamage);
            this._serializer2.PackTo(packer, objectTree.RaidBossID);
            this._serializer3.PackTo(packer, objectTree.RemainingDamageToNextDamageRatioBonus);
            // Indexes 20 and 21, both written through the string serializer.
            this._serializer5.PackTo(packer, objectTree.TagFlags);
            this._serializer5.PackTo(packer, objectTree.TextKey);
            // Index 22, the last value, written with the enum serializer whose method the
            // constructor chose.
            this._serializer6.PackTo(packer, objectTree.Type);
        }
        
        /// <summary>
        /// Builds a RaidBoss from either of two layouts: the 23-item positional array that
        /// PackToCore writes, or a map of member names to values. The branch is chosen from
        /// IsArrayHeader without reading first, so the unpacker must already be positioned on the
        /// collection's header. Members are assigned one at a time, so anything the stream omits or
        /// sends as nil keeps the value from the parameterless constructor.
        /// </summary>
        protected override global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss UnpackFromCore(global::MsgPack.Unpacker unpacker) {
            global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss result = default(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss);
            // Created before either branch runs, so both branches only overwrite the members they
            // actually find.
            result = new global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss();
            // Array form: each item is matched to a member by its position, never by name.
            if (unpacker.IsArrayHeader) {
                int itemsCount = default(int);
                int unpackedItems = default(int);
                unpackedItems = 0;
                // itemsCount is the element count from the current array header. Each member below
                // is read only while unpackedItems is below this count, so a shorter array simply
                // stops filling members. For example, with itemsCount 20, indexes 0 to 19 are
                // read, and TagFlags, TextKey and Type (indexes 20 to 22) keep their constructed
                // values.
                itemsCount = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                global::System.Nullable<byte> nullable0 = default(global::System.Nullable<byte>);
                nullable0 = null;
                if ((unpackedItems < itemsCount)) {
                    // The helper reads the next item and gives null for nil. The RaidBoss type and
                    // the member description are passed along to identify which member was being
                    // read.
                    nullable0 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "Byte BattlePlayerNum");
                }
                // A nil leaves BattlePlayerNum at its constructed value instead of forcing zero.
                if (nullable0.HasValue) {
                    result.BattlePlayerNum = nullable0.Value;
                }
                // The counter moves on after every member, whether or not it was read. Each block
                // can then compare its own fixed index, here 1 next, against itemsCount.
                unpackedItems = (unpackedItems + 1);
                global::System.Nullable<bool> nullable1 = default(global::System.Nullable<bool>);
                nullable1 = null;
                if ((unpackedItems < itemsCount)) {
                    // Index 1, a bool. Like every scalar member here, the helper both advances the
                    // unpacker and converts the value.
                    nullable1 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "Boolean CanBattleWithoutBP");
                }
                if (nullable1.HasValue) {
                    result.CanBattleWithoutBP = nullable1.Value;
                }
                unpackedItems = (unpackedItems + 1);
                global::System.Nullable<uint> nullable2 = default(global::System.Nullable<uint>);
                nullable2 = null;
                if ((unpackedItems < itemsCount)) {
                    // Index 2. A uint member is read into a nullable, so nil is told apart from a
                    // real 0 and only a real value is stored.
                    nullable2 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "UInt32 CharacterID");
                }
                if (nullable2.HasValue) {
                    result.CharacterID = nullable2.Value;
                }
                unpackedItems = (unpackedItems + 1);
                global::System.Nullable<uint> nullable3 = default(global::System.Nullable<uint>);
                nullable3 = null;
                if ((unpackedItems < itemsCount)) {
                    nullable3 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "UInt32 ComboNum");
                }
                if (nullable3.HasValue) {
                    result.ComboNum = nullable3.Value;
                }
                unpackedItems = (unpackedItems + 1);
                global::System.Nullable<uint> nullable4 = default(global::System.Nullable<uint>);
                nullable4 = null;
                if ((unpackedItems < itemsCount)) {
                    // Index 4 is declared uint?. The member description names the nullable type,
                    // and the same UInt32 helper reads it.
                    nullable4 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "System.Nullable`1[System.UInt32] ComboTimeExpiredAt");
                }
                if (nullable4.HasValue) {
                    // For a nullable member the nullable itself is assigned, but only when it has
                    // a value. A nil item therefore does not clear a value the constructor may
                    // have set.
                    result.ComboTimeExpiredAt = nullable4;
                }
                unpackedItems = (unpackedItems + 1);
                global::System.Nullable<uint> nullable5 = default(global::System.Nullable<uint>);
                nullable5 = null;
                if ((unpackedItems < itemsCount)) {
                    nullable5 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "UInt32 CreatedAt");
                }
                if (nullable5.HasValue) {
                    result.CreatedAt = nullable5.Value;
                }
                unpackedItems = (unpackedItems + 1);
                global::System.Nullable<uint> nullable6 = default(global::System.Nullable<uint>);
                nullable6 = null;
                if ((unpackedItems < itemsCount)) {
                    // Index 6, CurrentHP. It is read and assigned the same way as the other plain
                    // uint members, at indexes 2, 3, 5, 9, 10, 15, 16 and 18.
                    nullable6 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "UInt32 CurrentHP");
                }
                if (nullable6.HasValue) {
                    result.CurrentHP = nullable6.Value;
                }
                unpackedItems = (unpackedItems + 1);
                // Index 7, DiscoveryRewards. Unlike the scalar members, it is read by advancing
                // the unpacker explicitly and handing the current item to _serializer4.
                global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[] nullable7 = default(global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[]);
                nullable7 = null;
                if ((unpackedItems < itemsCount)) {
                    // If Read() returns false, the stream ended before an item the header
                    // promised. That is reported as a missing item at index 7.
                    if (unpacker.Read()) {
                        // A scalar at this position, such as nil, is passed to the serializer on
                        // the parent unpacker directly.
                        if ((!unpacker.IsArrayHeader && !unpacker.IsMapHeader)) {
                            nullable7 = this._serializer4.UnpackFrom(unpacker);
                        }
                        else {
                            global::MsgPack.Unpacker disposable7 = default(global::MsgPack.Unpacker);
                            disposable7 = null;
                            // For a nested array or map, ReadSubtree gives a child unpacker
                            // limited to that collection, so the element serializer works only
                            // within it. The finally block disposes that child even when unpacking
                            // an element throws.
                            disposable7 = unpacker.ReadSubtree();
                            try {
                                nullable7 = this._serializer4.UnpackFrom(disposable7);
                            }
                            finally {
                                if ((disposable7 != null)) {
                                    disposable7.Dispose();
                                }
                            }
                        }
                    }
                    else {
                        // The number passed is this member's fixed position in PackToCore's order.
                        throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(7);
                    }
                }
                // A null result leaves DiscoveryRewards as constructed instead of replacing it
                // with null.
                if ((nullable7 != null)) {
                    result.DiscoveryRewards = nullable7;
                }
                unpackedItems = (unpackedItems + 1);
                // Index 8, EntryRewards. It is read the same way as index 7 and reports index 8 if
                // the stream runs out.
                global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[] nullable8 = default(global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[]);
                nullable8 = null;
                if ((unpackedItems < itemsCount)) {
                    if (unpacker.Read()) {
                        if ((!unpacker.IsArrayHeader && !unpacker.IsMapHeader)) {
                            nullable8 = this._serializer4.UnpackFrom(unpacker);
                        }
                        else {
                            global::MsgPack.Unpacker disposable8 = default(global::MsgPack.Unpacker);
                            disposable8 = null;
                            disposable8 = unpacker.ReadSubtree();
                            try {
                                nullable8 = this._serializer4.UnpackFrom(disposable8);
                            }
                            finally {
                                if ((disposable8 != null)) {
                                    disposable8.Dispose();
                                }
                            }
                        }
                    }
                    else {
                        throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(8);
                    }
                }
                if ((nullable8 != null)) {
                    result.EntryRewards = nullable8;
                }
                unpackedItems = (unpackedItems + 1);
                global::System.Nullable<uint> nullable9 = default(global::System.Nullable<uint>);
                nullable9 = null;
                if ((unpackedItems < itemsCount)) {
                    // Index 9. From here to index 13 the blocks are plain scalar reads, each
                    // guarded by the same itemsCount check.
                    nullable9 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "UInt32 EscapedAt");
                }
                if (nullable9.HasValue) {
                    result.EscapedAt = nullable9.Value;
                }
                unpackedItems = (unpackedItems + 1);
                global::System.Nullable<uint> nullable10 = default(global::System.Nullable<uint>);
                nullable10 = null;
                if ((unpackedItems < itemsCount)) {
                    nullable10 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "UInt32 ID");
                }
                if (nullable10.HasValue) {
                    result.ID = nullable10.Value;
                }
                unpackedItems = (unpackedItems + 1);
                global::System.Nullable<bool> nullable11 = default(global::System.Nullable<bool>);
                nullable11 = null;
                if ((unpackedItems < itemsCount)) {
                    // Index 11 begins the three bool flags. A nil flag keeps its constructed value
                    // rather than becoming false.
                    nullable11 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "Boolean IsDefeated");
                }
                if (nullable11.HasValue) {
                    result.IsDefeated = nullable11.Value;
                }
                unpackedItems = (unpackedItems + 1);
                global::System.Nullable<bool> nullable12 = default(global::System.Nullable<bool>);
                nullable12 = null;
                if ((unpackedItems < itemsCount)) {
                    nullable12 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "Boolean IsDiscoveryGuild");
                }
                if (nullable12.HasValue) {
                    result.IsDiscoveryGuild = nullable12.Value;
                }
                unpackedItems = (unpackedItems + 1);
                global::System.Nullable<bool> nullable13 = default(global::System.Nullable<bool>);
                nullable13 = null;
                if ((unpackedItems < itemsCount)) {
                    nullable13 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "Boolean IsDiscoveryPlayer");
                }
                if (nullable13.HasValue) {
                    result.IsDiscoveryPlayer = nullable13.Value;
                }
                unpackedItems = (unpackedItems + 1);
                global::System.Nullable<byte> nullable14 = default(global::System.Nullable<byte>);
                nullable14 = null;
                if ((unpackedItems < itemsCount)) {
                    // Index 14, Level, read with the byte helper like index 0.
                    nullable14 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "Byte Level");
                }
                if (nullable14.HasValue) {
                    result.Level = nullable14.Value;
                }
                unpackedItems = (unpackedItems + 1);
                global::System.Nullable<uint> nullable15 = default(global::System.Nullable<uint>);
                nullable15 = null;
                if ((unpackedItems < itemsCount)) {
                    nullable15 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "UInt32 Lifetime");
                }
                if (nullable15.HasValue) {
                    result.Lifetime = nullable15.Value;
                }
                unpackedItems = (unpackedItems + 1);
                global::System.Nullable<uint> nullable16 = default(global::System.Nullable<uint>);
                nullable16 = null;
                if ((unpackedItems < itemsCount)) {
                    nullable16 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "UInt32 MaxHP");
                }
                if (nullable16.HasValue) {
                    result.MaxHP = nullable16.Value;
                }
                unpackedItems = (unpackedItems + 1);
                global::System.Nullable<uint> nullable17 = default(global::System.Nullable<uint>);
                nullable17 = null;
                if ((unpackedItems < itemsCount)) {
                    // Index 17, OwnPlayerDamage, a nullable member like indexes 4 and 19.
                    nullable17 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "System.Nullable`1[System.UInt32] OwnPlayerDamage");
                }
                if (nullable17.HasValue) {
                    result.OwnPlayerDamage = nullable17;
                }
                unpackedItems = (unpackedItems + 1);
                global::System.Nullable<uint> nullable18 = default(global::System.Nullable<uint>);
                nullable18 = null;
                if ((unpackedItems < itemsCount)) {
                    nullable18 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "UInt32 RaidBossID");
                }
                if (nullable18.HasValue) {
                    result.RaidBossID = nullable18.Value;
                }
                unpackedItems = (unpackedItems + 1);
                global::System.Nullable<uint> nullable19 = default(global::System.Nullable<uint>);
                nullable19 = null;
                if ((unpackedItems < itemsCount)) {
                    nullable19 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "System.Nullable`1[System.UInt32] RemainingDamageToNextDamageRatioBonus");
                }
                if (nullable19.HasValue) {
                    // Only a nullable that holds a value is assigned, so a nil in the stream keeps
                    // whatever the constructor put in this property.
                    result.RemainingDamageToNextDamageRatioBonus = nullable19;
                }
                unpackedItems = (unpackedItems + 1);
                string nullable20 = default(string);
                nullable20 = null;
                if ((unpackedItems < itemsCount)) {
                    // Index 20. UnpackStringValue gives null for nil, and the null check below
                    // then keeps the constructed TagFlags.
                    nullable20 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "System.String TagFlags");
                }
                if ((nullable20 != null)) {
                    result.TagFlags = nullable20;
                }
                unpackedItems = (unpackedItems + 1);
                string nullable21 = default(string);
                nullable21 = null;
                if ((unpackedItems < itemsCount)) {
                    nullable21 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "System.String TextKey");
                }
                if ((nullable21 != null)) {
                    result.TextKey = nullable21;
                }
                unpackedItems = (unpackedItems + 1);
                // Index 22, Type. It is read through the nullable enum serializer so that a nil
                // item can be told apart from a real enum value. Only a real value is copied into
                // the non-nullable Type.
                global::System.Nullable<global::Elsavio.Core.Game.RaidBoss.RaidBossGroupType> nullable22 = default(global::System.Nullable<global::Elsavio.Core.Game.RaidBoss.RaidBossGroupType>);
                nullable22 = null;
                if ((unpackedItems < itemsCount)) {
                    if (unpacker.Read()) {
                        if ((!unpacker.IsArrayHeader && !unpacker.IsMapHeader)) {
                            nullable22 = this._serializer7.UnpackFrom(unpacker);
                        }
                        else {
                            global::MsgPack.Unpacker disposable22 = default(global::MsgPack.Unpacker);
                            disposable22 = null;
                            disposable22 = unpacker.ReadSubtree();
                            try {
                                nullable22 = this._serializer7.UnpackFrom(disposable22);
                            }
                            finally {
                                if ((disposable22 != null)) {
                                    disposable22.Dispose();
                                }
                            }
                        }
                    }
                    else {
                        // Reported as missing item 22, the last position PackToCore writes.
                        throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(22);
                    }
                }
                if (nullable22.HasValue) {
                    result.Type = nullable22.Value;
                }
                unpackedItems = (unpackedItems + 1);
            }
            else {
                // Map form: itemsCount1 is the number of key/value pairs. Each loop pass handles
                // one pair, so keys may arrive in any order.
                int itemsCount1 = default(int);
                itemsCount1 = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                // Each pass reads one key and then exactly one value. A key that appears twice is
                // read twice, and its later value wins because each branch simply assigns.
                for (int i = 0; (i < itemsCount1); i = (i + 1)) {
                    string memberName = default(string);
                    memberName = null;
                    string nullable23 = default(string);
                    // Each key must be a string. A nil key stops the whole unpack with
                    // NewNullIsProhibited rather than being skipped.
                    nullable23 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "MemberName");
                    if ((nullable23 != null)) {
                        memberName = nullable23;
                    }
                    else {
                        throw global::MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    // The key is compared with each member name in turn using ordinal,
                    // case-sensitive string equality. At most one name can match, so the order of
                    // these checks does not change the result; "type" in lower case, for instance,
                    // matches nothing and is skipped.
                    if ((memberName == "Type")) {
                        global::System.Nullable<global::Elsavio.Core.Game.RaidBoss.RaidBossGroupType> nullable24 = default(global::System.Nullable<global::Elsavio.Core.Game.RaidBoss.RaidBossGroupType>);
                        nullable24 = null;
                        // Type in map form uses the same Read and subtree handling as index 22 in
                        // the array form. The difference is that a missing value is reported with
                        // the pair number i.
                        if (unpacker.Read()) {
                            if ((!unpacker.IsArrayHeader && !unpacker.IsMapHeader)) {
                                nullable24 = this._serializer7.UnpackFrom(unpacker);
                            }
                            else {
                                global::MsgPack.Unpacker disposable24 = default(global::MsgPack.Unpacker);
                                disposable24 = null;
                                disposable24 = unpacker.ReadSubtree();
                                try {
                                    nullable24 = this._serializer7.UnpackFrom(disposable24);
                                }
                                finally {
                                    if ((disposable24 != null)) {
                                        disposable24.Dispose();
                                    }
                                }
                            }
                        }
                        else {
                            throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                        }
                        if (nullable24.HasValue) {
                            result.Type = nullable24.Value;
                        }
                    }
                    else {
                        // TextKey and TagFlags keep their constructed values when the map holds
                        // nil for them, just as in the array form.
                        if ((memberName == "TextKey")) {
                            string nullable25 = default(string);
                            nullable25 = null;
                            nullable25 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "System.String TextKey");
                            if ((nullable25 != null)) {
                                result.TextKey = nullable25;
                            }
                        }
                        else {
                            if ((memberName == "TagFlags")) {
                                string nullable26 = default(string);
                                nullable26 = null;
                                nullable26 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "System.String TagFlags");
                                if ((nullable26 != null)) {
                                    result.TagFlags = nullable26;
                                }
                            }
                            else {
                                // The nullable uint members (this one, OwnPlayerDamage and
                                // ComboTimeExpiredAt) take the nullable directly, and only when it
                                // holds a value.
                                if ((memberName == "RemainingDamageToNextDamageRatioBonus")) {
                                    global::System.Nullable<uint> nullable27 = default(global::System.Nullable<uint>);
                                    nullable27 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "System.Nullable`1[System.UInt32] RemainingDamageToNextDamageRatioBonus");
                                    if (nullable27.HasValue) {
                                        result.RemainingDamageToNextDamageRatioBonus = nullable27;
                                    }
                                }
                                else {
                                    // RaidBossID and the other plain uint members take .Value, so
                                    // a nil for one of them leaves it unchanged.
                                    if ((memberName == "RaidBossID")) {
                                        global::System.Nullable<uint> nullable28 = default(global::System.Nullable<uint>);
                                        nullable28 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "UInt32 RaidBossID");
                                        if (nullable28.HasValue) {
                                            result.RaidBossID = nullable28.Value;
                                        }
                                    }
                                    else {
                                        if ((memberName == "OwnPlayerDamage")) {
                                            global::System.Nullable<uint> nullable29 = default(global::System.Nullable<uint>);
                                            nullable29 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "System.Nullable`1[System.UInt32] OwnPlayerDamage");
                                            if (nullable29.HasValue) {
                                                result.OwnPlayerDamage = nullable29;
                                            }
                                        }
                                        else {
                                            if ((memberName == "MaxHP")) {
                                                global::System.Nullable<uint> nullable30 = default(global::System.Nullable<uint>);
                                                nullable30 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "UInt32 MaxHP");
                                                if (nullable30.HasValue) {
                                                    result.MaxHP = nullable30.Value;
                                                }
                                            }
                                            else {
                                                if ((memberName == "Lifetime")) {
                                                    global::System.Nullable<uint> nullable31 = default(global::System.Nullable<uint>);
                                                    nullable31 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "UInt32 Lifetime");
                                                    if (nullable31.HasValue) {
                                                        result.Lifetime = nullable31.Value;
                                                    }
                                                }
                                                else {
                                                    // Level and BattlePlayerNum are the two byte
                                                    // members. Both use the nullable byte helper as in
                                                    // the array form.
                                                    if ((memberName == "Level")) {
                                                        global::System.Nullable<byte> nullable32 = default(global::System.Nullable<byte>);
                                                        nullable32 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "Byte Level");
                                                        if (nullable32.HasValue) {
                                                            result.Level = nullable32.Value;
                                                        }
                                                    }
                                                    else {
                                                        // The three flags use the nullable Boolean helper. A
                                                        // missing or nil flag is never forced to false.
                                                        if ((memberName == "IsDiscoveryPlayer")) {
                                                            global::System.Nullable<bool> nullable33 = default(global::System.Nullable<bool>);
                                                            nullable33 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "Boolean IsDiscoveryPlayer");
                                                            if (nullable33.HasValue) {
                                                                result.IsDiscoveryPlayer = nullable33.Value;
                                                            }
                                                        }
                                                        else {
                                                            if ((memberName == "IsDiscoveryGuild")) {
                                                                global::System.Nullable<bool> nullable34 = default(global::System.Nullable<bool>);
                                                                nullable34 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "Boolean IsDiscoveryGuild");
                                                                if (nullable34.HasValue) {
                                                                    result.IsDiscoveryGuild = nullable34.Value;
                                                                }
                                                            }
                                                            else {
                                                                if ((memberName == "IsDefeated")) {
                                                                    global::System.Nullable<bool> nullable35 = default(global::System.Nullable<bool>);
                                                                    nullable35 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "Boolean IsDefeated");
                                                                    if (nullable35.HasValue) {
                                                                        result.IsDefeated = nullable35.Value;
                                                                    }
                                                                }
                                                                else {
                                                                    if ((memberName == "ID")) {
                                                                        global::System.Nullable<uint> nullable36 = default(global::System.Nullable<uint>);
                                                                        nullable36 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "UInt32 ID");
                                                                        if (nullable36.HasValue) {
                                                                            result.ID = nullable36.Value;
                                                                        }
                                                                    }
                                                                    else {
                                                                        if ((memberName == "EscapedAt")) {
                                                                            global::System.Nullable<uint> nullable37 = default(global::System.Nullable<uint>);
                                                                            nullable37 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "UInt32 EscapedAt");
                                                                            if (nullable37.HasValue) {
                                                                                result.EscapedAt = nullable37.Value;
                                                                            }
                                                                        }
                                                                        else {
                                                                            // EntryRewards and DiscoveryRewards repeat the
                                                                            // explicit Read and ReadSubtree handling of the
                                                                            // array branch. The nested collection is therefore
                                                                            // read through a bounded child unpacker.
                                                                            if ((memberName == "EntryRewards")) {
                                                                                global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[] nullable38 = default(global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[]);
                                                                                nullable38 = null;
                                                                                if (unpacker.Read()) {
                                                                                    if ((!unpacker.IsArrayHeader && !unpacker.IsMapHeader)) {
                                                                                        nullable38 = this._serializer4.UnpackFrom(unpacker);
                                                                                    }
                                                                                    else {
                                                                                        global::MsgPack.Unpacker disposable38 = default(global::MsgPack.Unpacker);
                                                                                        disposable38 = null;
                                                                                        disposable38 = unpacker.ReadSubtree();
                                                                                        try {
                                                                                            nullable38 = this._serializer4.UnpackFrom(disposable38);
                                                                                        }
                                                                                        finally {
                                                                                            if ((disposable38 != null)) {
                                                                                                disposable38.Dispose();
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                                else {
                                                                                    // The missing-item number here is the pair index i,
                                                                                    // not the member's array position 8.
                                                                                    throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                                                                                }
                                                                                if ((nullable38 != null)) {
                                                                                    result.EntryRewards = nullable38;
                                                                                }
                                                                            }
                                                                            else {
                                                                                // DiscoveryRewards, handled exactly like
                                                                                // EntryRewards above, including keeping the
                                                                                // constructed value when the result is null.
                                                                                if ((memberName == "DiscoveryRewards")) {
                                                                                    global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[] nullable39 = default(global::Elsavio.Core.WebApi.Response.Possession.PossessionObject[]);
                                                                                    nullable39 = null;
                                                                                    if (unpacker.Read()) {
                                                                                        if ((!unpacker.IsArrayHeader && !unpacker.IsMapHeader)) {
                                                                                            nullable39 = this._serializer4.UnpackFrom(unpacker);
                                                                                        }
                                                                                        else {
                                                                                            global::MsgPack.Unpacker disposable39 = default(global::MsgPack.Unpacker);
                                                                                            disposable39 = null;
                                                                                            disposable39 = unpacker.ReadSubtree();
                                                                                            try {
                                                                                                nullable39 = this._serializer4.UnpackFrom(disposable39);
                                                                                            }
                                                                                            finally {
                                                                                                if ((disposable39 != null)) {
                                                                                                    disposable39.Dispose();
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    else {
                                                                                        throw global::MsgPack.Serialization.SerializationExceptions.NewMissingItem(i);
                                                                                    }
                                                                                    if ((nullable39 != null)) {
                                                                                        result.DiscoveryRewards = nullable39;
                                                                                    }
                                                                                }
                                                                                else {
                                                                                    // The remaining uint, bool and byte keys follow the
                                                                                    // scalar pattern: read through the helper, then
                                                                                    // assign only when a value came back.
                                                                                    if ((memberName == "CurrentHP")) {
                                                                                        global::System.Nullable<uint> nullable40 = default(global::System.Nullable<uint>);
                                                                                        nullable40 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "UInt32 CurrentHP");
                                                                                        if (nullable40.HasValue) {
                                                                                            result.CurrentHP = nullable40.Value;
                                                                                        }
                                                                                    }
                                                                                    else {
                                                                                        if ((memberName == "CreatedAt")) {
                                                                                            global::System.Nullable<uint> nullable41 = default(global::System.Nullable<uint>);
                                                                                            nullable41 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "UInt32 CreatedAt");
                                                                                            if (nullable41.HasValue) {
                                                                                                result.CreatedAt = nullable41.Value;
                                                                                            }
                                                                                        }
                                                                                        else {
                                                                                            // ComboTimeExpiredAt is nullable, so the nullable
                                                                                            // itself is assigned when present, as at array index
                                                                                            // 4.
                                                                                            if ((memberName == "ComboTimeExpiredAt")) {
                                                                                                global::System.Nullable<uint> nullable42 = default(global::System.Nullable<uint>);
                                                                                                nullable42 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "System.Nullable`1[System.UInt32] ComboTimeExpiredAt");
                                                                                                if (nullable42.HasValue) {
                                                                                                    result.ComboTimeExpiredAt = nullable42;
                                                                                                }
                                                                                            }
                                                                                            else {
                                                                                                if ((memberName == "ComboNum")) {
                                                                                                    global::System.Nullable<uint> nullable43 = default(global::System.Nullable<uint>);
                                                                                                    nullable43 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "UInt32 ComboNum");
                                                                                                    if (nullable43.HasValue) {
                                                                                                        result.ComboNum = nullable43.Value;
                                                                                                    }
                                                                                                }
                                                                                                else {
                                                                                                    if ((memberName == "CharacterID")) {
                                                                                                        global::System.Nullable<uint> nullable44 = default(global::System.Nullable<uint>);
                                                                                                        nullable44 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableUInt32Value(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "UInt32 CharacterID");
                                                                                                        if (nullable44.HasValue) {
                                                                                                            result.CharacterID = nullable44.Value;
                                                                                                        }
                                                                                                    }
                                                                                                    else {
                                                                                                        if ((memberName == "CanBattleWithoutBP")) {
                                                                                                            global::System.Nullable<bool> nullable45 = default(global::System.Nullable<bool>);
                                                                                                            nullable45 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableBooleanValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "Boolean CanBattleWithoutBP");
                                                                                                            if (nullable45.HasValue) {
                                                                                                                result.CanBattleWithoutBP = nullable45.Value;
                                                                                                            }
                                                                                                        }
                                                                                                        else {
                                                                                                            // BattlePlayerNum is the last name checked. Any key
                                                                                                            // that matches none of the 23 names falls through to
                                                                                                            // Skip.
                                                                                                            if ((memberName == "BattlePlayerNum")) {
                                                                                                                global::System.Nullable<byte> nullable46 = default(global::System.Nullable<byte>);
                                                                                                                nullable46 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.RaidBoss.RaidBoss), "Byte BattlePlayerNum");
                                                                                                                if (nullable46.HasValue) {
                                                                                                                    result.BattlePlayerNum = nullable46.Value;
                                                                                                                }
                                                                                                            }
                                                                                                            else {
                                                                                                                // Unknown keys are tolerated. Skip consumes the
                                                                                                                // value, including a whole nested array or map, so
                                                                                                                // the next pass starts at the next key. For example,
                                                                                                                // a map with keys ID, Extra and Level sets ID and
                                                                                                                // Level and drops Extra's value.
                                                                                                                unpacker.Skip();
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Returned from both layouts even if nothing was read. An empty array or an empty map
            // gives an object holding only its constructor values.
            return result;
        }
        
        /// <summary>
        /// Returns whenTrue when condition holds and whenFalse otherwise. Both arguments are
        /// evaluated before the call, as with any method call, so unlike the ?: operator it never
        /// avoids computing the unused one.
        /// </summary>
        private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse) {
            if (condition) {
                return whenTrue;
            }
            else {
                return whenFalse;
            }
        }
    }
    
    #pragma warning restore 1591
    #pragma warning restore 0618
}
