/*
 * Converts a ConfigMasterResponse to and from MessagePack through the MsgPack serializer base
 * class. The constructor gets one string serializer and one byte serializer from the
 * SerializationContext and keeps them in fields. PackToCore uses those fields to write the
 * fourteen properties as a positional array. UnpackFromCore accepts either that array form, read
 * by position, or a map form keyed by property name, and in both cases fills a newly constructed
 * response. The order written in PackToCore and the order read in the array branch of
 * UnpackFromCore must stay identical, because in the array form only position ties a value to its
 * property.
 */
namespace Elsavio.MessagePackSerializers {
    
    
    /// <summary>MsgPackSerializer for Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MsgPack.Serialization.CodeDomSerializers.CodeDomSerializerBuilder", "0.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Elsavio_Core_WebApi_Response_Master_ConfigMasterResponseSerializer : global::MsgPack.Serialization.MessagePackSerializer<global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse> {
        
        /// <summary>
        /// Handles each of the thirteen string properties in PackToCore, so one instance serves
        /// every string value in the array.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<string> _serializer0;
        
        /// <summary>
        /// Used only for PollingInterval, the single byte-typed property, which is why a second
        /// cached serializer is needed at all.
        /// </summary>
        private global::MsgPack.Serialization.MessagePackSerializer<byte> _serializer1;
        
        /// <summary>
        /// Resolves both element serializers once, when the serializer is built, so PackToCore can
        /// reuse them on every call without asking the context again; the same context is also
        /// passed to the base class.
        /// </summary>
        public Elsavio_Core_WebApi_Response_Master_ConfigMasterResponseSerializer(global::MsgPack.Serialization.SerializationContext context) : 
                base(context) {
            global::MsgPack.Serialization.PolymorphismSchema schema0 = default(global::MsgPack.Serialization.PolymorphismSchema);
            // A null PolymorphismSchema asks the context for its ordinary string serializer, with
            // no polymorphic type handling applied to the values.
            schema0 = null;
            this._serializer0 = context.GetSerializer<string>(schema0);
            global::MsgPack.Serialization.PolymorphismSchema schema1 = default(global::MsgPack.Serialization.PolymorphismSchema);
            // Same as for the string serializer: a null schema requests the plain byte serializer
            // that PollingInterval is packed with.
            schema1 = null;
            this._serializer1 = context.GetSerializer<byte>(schema1);
        }
        
        /// <summary>
        /// Writes objectTree as a MessagePack array rather than a map, so property names do not
        /// appear in the output and any reader must know the fixed order. Each value is written
        /// through the cached serializer that matches its type.
        /// </summary>
        protected override void PackToCore(global::MsgPack.Packer packer, global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse objectTree) {
            // The count of 14 must equal the number of PackTo calls below. Adding or removing a
            // property means changing this number, this sequence and the array branch of
            // UnpackFromCore together; otherwise a reader pairs values with the wrong properties.
            packer.PackArrayHeader(14);
            // Properties are written in alphabetical order of their names, starting with
            // AppStoreUrl at index 0, which is the order the array branch of UnpackFromCore reads
            // them back.
            this._serializer0.PackTo(packer, objectTree.AppStoreUrl);
            this._serializer0.PackTo(packer, objectTree.AssetBundleBaseUrl);
            this._serializer0.PackTo(packer, objectTree.AssetBundleVersionHash);
            this._serializer0.PackTo(packer, objectTree.GooglePlayUrl);
            this._serializer0.PackTo(packer, objectTree.ImageBaseUrl);
            this._serializer0.PackTo(packer, objectTree.ImageVersionHash);
            this._serializer0.PackTo(packer, objectTree.MasterVersion);
            this._serializer0.PackTo(packer, objectTree.OfficialTwitterUrl);
            this._serializer0.PackTo(packer, objectTree.OfficialWebsiteUrl);
            this._serializer0.PackTo(packer, objectTree.OfficialWikiUrl);
            this._serializer0.PackTo(packer, objectTree.OpeningMovieUrl);
            this._serializer0.PackTo(packer, objectTree.OpeningMovieVersionHash);
            // PollingInterval sits at index 12, between OpeningMovieVersionHash at 11 and
            // SoftwareLicenseUrl at 13, and is the only value that goes through the byte
            // serializer.
            this._serializer1.PackTo(packer, objectTree.PollingInterval);
            // SoftwareLicenseUrl is the last item, at index 13, matching the final read in the
            // array branch.
            this._serializer0.PackTo(packer, objectTree.SoftwareLicenseUrl);
        }
        
        /// <summary>
        /// Builds a ConfigMasterResponse from the unpacker's current object. An array header
        /// selects positional reading; any other header is treated as a map of name-value pairs. A
        /// property that is absent or arrives as nil keeps the value its parameterless constructor
        /// gave it, because every assignment below is guarded by a null or HasValue check.
        /// </summary>
        protected override global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse UnpackFromCore(global::MsgPack.Unpacker unpacker) {
            global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse result = default(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse);
            // The result is created before anything is read so that both branches can set
            // properties one at a time, and anything not set falls back to the constructor's
            // defaults.
            result = new global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse();
            if ((unpacker.IsArrayHeader == true)) {
                // nullableCheck is the index of the array item about to be read. It starts at 0
                // and goes up by one after each property, whether or not that item was present.
                int nullableCheck = default(int);
                int itemsCount = default(int);
                // itemsCount is the length declared by the array header; comparing against it lets
                // a shorter array be read without running past its end.
                itemsCount = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                string local0 = default(string);
                local0 = null;
                // Each item is read only while the index is below itemsCount. For example, with
                // itemsCount 3 only AppStoreUrl, AssetBundleBaseUrl and AssetBundleVersionHash are
                // read, and the other eleven properties keep their constructor values.
                if ((nullableCheck < itemsCount)) {
                    local0 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String AppStoreUrl");
                }
                // A nil item unpacks to null and is not assigned, so a nil in the stream never
                // replaces a constructor default with null.
                if ((local0 != null)) {
                    result.AppStoreUrl = local0;
                }
                // The index advances even when nothing was read, which keeps each later comparison
                // tied to that property's fixed position.
                nullableCheck = (nullableCheck + 1);
                string local1 = default(string);
                local1 = null;
                if ((nullableCheck < itemsCount)) {
                    local1 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String AssetBundleBaseUrl");
                }
                if ((local1 != null)) {
                    result.AssetBundleBaseUrl = local1;
                }
                nullableCheck = (nullableCheck + 1);
                string local2 = default(string);
                local2 = null;
                if ((nullableCheck < itemsCount)) {
                    local2 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String AssetBundleVersionHash");
                }
                if ((local2 != null)) {
                    result.AssetBundleVersionHash = local2;
                }
                nullableCheck = (nullableCheck + 1);
                string local3 = default(string);
                local3 = null;
                if ((nullableCheck < itemsCount)) {
                    local3 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String GooglePlayUrl");
                }
                if ((local3 != null)) {
                    result.GooglePlayUrl = local3;
                }
                nullableCheck = (nullableCheck + 1);
                string local4 = default(string);
                local4 = null;
                if ((nullableCheck < itemsCount)) {
                    local4 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String ImageBaseUrl");
                }
                if ((local4 != null)) {
                    result.ImageBaseUrl = local4;
                }
                nullableCheck = (nullableCheck + 1);
                string local5 = default(string);
                local5 = null;
                if ((nullableCheck < itemsCount)) {
                    local5 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String ImageVersionHash");
                }
                if ((local5 != null)) {
                    result.ImageVersionHash = local5;
                }
                nullableCheck = (nullableCheck + 1);
                string local6 = default(string);
                local6 = null;
                // MasterVersion is read from index 6, the seventh value written by PackToCore;
                // moving either side alone would shift it onto another property.
                if ((nullableCheck < itemsCount)) {
                    local6 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String MasterVersion");
                }
                if ((local6 != null)) {
                    result.MasterVersion = local6;
                }
                nullableCheck = (nullableCheck + 1);
                string local7 = default(string);
                local7 = null;
                if ((nullableCheck < itemsCount)) {
                    local7 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String OfficialTwitterUrl");
                }
                if ((local7 != null)) {
                    result.OfficialTwitterUrl = local7;
                }
                nullableCheck = (nullableCheck + 1);
                string local8 = default(string);
                local8 = null;
                if ((nullableCheck < itemsCount)) {
                    local8 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String OfficialWebsiteUrl");
                }
                if ((local8 != null)) {
                    result.OfficialWebsiteUrl = local8;
                }
                nullableCheck = (nullableCheck + 1);
                string local9 = default(string);
                local9 = null;
                if ((nullableCheck < itemsCount)) {
                    local9 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String OfficialWikiUrl");
                }
                if ((local9 != null)) {
                    result.OfficialWikiUrl = local9;
                }
                nullableCheck = (nullableCheck + 1);
                string local10 = default(string);
                local10 = null;
                if ((nullableCheck < itemsCount)) {
                    local10 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String OpeningMovieUrl");
                }
                if ((local10 != null)) {
                    result.OpeningMovieUrl = local10;
                }
                nullableCheck = (nullableCheck + 1);
                string local11 = default(string);
                local11 = null;
                if ((nullableCheck < itemsCount)) {
                    local11 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String OpeningMovieVersionHash");
                }
                if ((local11 != null)) {
                    result.OpeningMovieVersionHash = local11;
                }
                nullableCheck = (nullableCheck + 1);
                // PollingInterval is read as a nullable byte so that a nil item can be told apart
                // from a real zero; only an actual value replaces the default.
                byte? nullable0 = default(byte?);
                nullable0 = null;
                if ((nullableCheck < itemsCount)) {
                    nullable0 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "Byte PollingInterval");
                }
                // HasValue is false both when the item is nil and when the array ended before
                // index 12, and in both cases PollingInterval keeps its constructor value.
                if ((nullable0.HasValue == true)) {
                    result.PollingInterval = nullable0.Value;
                }
                nullableCheck = (nullableCheck + 1);
                string local12 = default(string);
                local12 = null;
                if ((nullableCheck < itemsCount)) {
                    local12 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String SoftwareLicenseUrl");
                }
                if ((local12 != null)) {
                    result.SoftwareLicenseUrl = local12;
                }
                // After this increment nullableCheck is 14, one past the position of
                // SoftwareLicenseUrl.
                nullableCheck = (nullableCheck + 1);
            }
            else {
                // In the map form, memberCount is the number of key-value pairs declared by the
                // header, and the loop runs exactly that many times.
                int memberCount = default(int);
                memberCount = global::MsgPack.Serialization.UnpackHelpers.GetItemsCount(unpacker);
                // Each pass consumes one key and then its value, either by assigning it or by
                // skipping it, so after memberCount passes the unpacker has read the whole map.
                for (int i = 0; (i < memberCount); i = (i + 1)) {
                    string memberName = default(string);
                    memberName = null;
                    string unpackingTarget = default(string);
                    // Each pair starts with its key, read as a string. Keys are compared to
                    // property names with C# string equality, which is ordinal and case-sensitive,
                    // so a key such as "appStoreUrl" matches nothing and its value is skipped.
                    unpackingTarget = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "MemberName");
                    if ((unpackingTarget != null)) {
                        memberName = unpackingTarget;
                    }
                    else {
                        // A nil key cannot be matched to any property, so unpacking stops with the
                        // library's null-prohibited exception naming MemberName.
                        throw global::MsgPack.Serialization.SerializationExceptions.NewNullIsProhibited("MemberName");
                    }
                    // The order of pairs in the stream does not matter here, unlike the array
                    // form. If the same name appears twice, the later value overwrites the earlier
                    // one, unless the later one is nil.
                    if ((memberName == "AppStoreUrl")) {
                        string local13 = default(string);
                        local13 = null;
                        // In the map form the value is read without any count check, since a key
                        // is always followed by its value; only the null check decides whether it
                        // is assigned.
                        local13 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String AppStoreUrl");
                        if ((local13 != null)) {
                            result.AppStoreUrl = local13;
                        }
                    }
                    else {
                        if ((memberName == "AssetBundleBaseUrl")) {
                            string local14 = default(string);
                            local14 = null;
                            local14 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String AssetBundleBaseUrl");
                            if ((local14 != null)) {
                                result.AssetBundleBaseUrl = local14;
                            }
                        }
                        else {
                            if ((memberName == "AssetBundleVersionHash")) {
                                string local15 = default(string);
                                local15 = null;
                                local15 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String AssetBundleVersionHash");
                                if ((local15 != null)) {
                                    result.AssetBundleVersionHash = local15;
                                }
                            }
                            else {
                                if ((memberName == "GooglePlayUrl")) {
                                    string local16 = default(string);
                                    local16 = null;
                                    local16 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String GooglePlayUrl");
                                    if ((local16 != null)) {
                                        result.GooglePlayUrl = local16;
                                    }
                                }
                                else {
                                    if ((memberName == "ImageBaseUrl")) {
                                        string local17 = default(string);
                                        local17 = null;
                                        local17 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String ImageBaseUrl");
                                        if ((local17 != null)) {
                                            result.ImageBaseUrl = local17;
                                        }
                                    }
                                    else {
                                        if ((memberName == "ImageVersionHash")) {
                                            string local18 = default(string);
                                            local18 = null;
                                            local18 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String ImageVersionHash");
                                            if ((local18 != null)) {
                                                result.ImageVersionHash = local18;
                                            }
                                        }
                                        else {
                                            if ((memberName == "MasterVersion")) {
                                                string local19 = default(string);
                                                local19 = null;
                                                local19 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String MasterVersion");
                                                if ((local19 != null)) {
                                                    result.MasterVersion = local19;
                                                }
                                            }
                                            else {
                                                if ((memberName == "OfficialTwitterUrl")) {
                                                    string local20 = default(string);
                                                    local20 = null;
                                                    local20 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String OfficialTwitterUrl");
                                                    if ((local20 != null)) {
                                                        result.OfficialTwitterUrl = local20;
                                                    }
                                                }
                                                else {
                                                    if ((memberName == "OfficialWebsiteUrl")) {
                                                        string local21 = default(string);
                                                        local21 = null;
                                                        local21 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String OfficialWebsiteUrl");
                                                        if ((local21 != null)) {
                                                            result.OfficialWebsiteUrl = local21;
                                                        }
                                                    }
                                                    else {
                                                        if ((memberName == "OfficialWikiUrl")) {
                                                            string local22 = default(string);
                                                            local22 = null;
                                                            local22 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String OfficialWikiUrl");
                                                            if ((local22 != null)) {
                                                                result.OfficialWikiUrl = local22;
                                                            }
                                                        }
                                                        else {
                                                            if ((memberName == "OpeningMovieUrl")) {
                                                                string local23 = default(string);
                                                                local23 = null;
                                                                local23 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String OpeningMovieUrl");
                                                                if ((local23 != null)) {
                                                                    result.OpeningMovieUrl = local23;
                                                                }
                                                            }
                                                            else {
                                                                if ((memberName == "OpeningMovieVersionHash")) {
                                                                    string local24 = default(string);
                                                                    local24 = null;
                                                                    local24 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String OpeningMovieVersionHash");
                                                                    if ((local24 != null)) {
                                                                        result.OpeningMovieVersionHash = local24;
                                                                    }
                                                                }
                                                                else {
                                                                    // As in the array branch, a nil PollingInterval
                                                                    // leaves the byte at its constructor value instead
                                                                    // of setting it to zero.
                                                                    if ((memberName == "PollingInterval")) {
                                                                        byte? nullable1 = default(byte?);
                                                                        nullable1 = null;
                                                                        nullable1 = global::MsgPack.Serialization.UnpackHelpers.UnpackNullableByteValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "Byte PollingInterval");
                                                                        if ((nullable1.HasValue == true)) {
                                                                            result.PollingInterval = nullable1.Value;
                                                                        }
                                                                    }
                                                                    else {
                                                                        if ((memberName == "SoftwareLicenseUrl")) {
                                                                            string local25 = default(string);
                                                                            local25 = null;
                                                                            local25 = global::MsgPack.Serialization.UnpackHelpers.UnpackStringValue(unpacker, typeof(global::Elsavio.Core.WebApi.Response.Master.ConfigMasterResponse), "System.String SoftwareLicenseUrl");
                                                                            if ((local25 != null)) {
                                                                                result.SoftwareLicenseUrl = local25;
                                                                            }
                                                                        }
                                                                        else {
                                                                            // An unrecognised key has its value skipped so the
                                                                            // unpacker stays positioned on the next key; without
                                                                            // this the value would be read as the following key.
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
            // Every path that does not throw returns a non-null object. For an empty array or map,
            // every property keeps its constructor value.
            return result;
        }
        
        /// <summary>
        /// Returns whenTrue when condition is true and whenFalse otherwise. Both arguments are
        /// evaluated before the call, unlike the ?: operator, which evaluates only the chosen
        /// branch.
        /// </summary>
        private static T __Conditional<T>(bool condition, T whenTrue, T whenFalse) {
            if ((condition == true)) {
                return whenTrue;
            }
            else {
                return whenFalse;
            }
        }
    }
}
