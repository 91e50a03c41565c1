/*
 * Builds network messages from numeric type ids and moves them to and from a MessageStream. Two
 * static factories each map a uint id to a new instance of a Message subclass, and they use two
 * different id tables. Read takes an instance whose id is already set, reads its SessionKey, and
 * may record it in MessageRegistry before two further read steps run. Write emits the id, key and
 * payload in that order. The virtual hooks do nothing here and are left for subclasses to
 * override.
 */
namespace Dradenia.Network
{
    public partial class Message : MessageBase
    {
        /// <summary>
        /// Maps a primary type id to a freshly allocated message, one new object per call, so
        /// callers never share an instance. For example, 129 yields a GuildWarNotice and 65 yields
        /// ʋʌʊʋʋʍʌʍʍʊʍʋʍʋʌʊʍʌʊʍʊʍʋ. An id with no case returns null, so callers must check the
        /// result.
        /// </summary>
        public static Message CreateByType(uint typeId)
        {
            Message result;
            // Each case returns at once, so the order of the cases does not matter. The ids are
            // matched exactly as uint values.
            switch (typeId)
            {
                case 4294967150u:
                    result = new ʋʋʊʌʍʋʊʍʊʍʌʌʊʊʌʌʌʋʌʍʍʌʌ();
                    return result;

                case 4294967272u:
                    result = new ʋʌʌʌʍʌʊʊʌʍʌʌʋʌʊʌʊʍʊʋʍʍʍ();
                    return result;

                case 159u:
                    result = new ʊʍʊʌʍʍʋʌʌʍʍʊʌʊʌʌʍʌʋʋʋʋʍ();
                    return result;

                case 23u:
                    result = new ʋʌʍʍʌʌʊʋʊʍʍʌʌʊʊʌʊʍʌʊʊʋʋ();
                    return result;

                case 4294967294u:
                    result = new ʌʌʌʋʋʊʊʋʌʍʋʋʊʌʌʋʌʋʊʋʊʋʌ();
                    return result;

                case 121u:
                    result = new ʋʊʍʍʊʋʋʋʌʊʊʍʍʋʋʍʋʊʋʍʋʍʌ();
                    return result;

                case 4294967099u:
                    result = new ʍʊʋʋʌʍʍʊʌʌʍʋʊʍʍʍʌʍʊʌʌʌʍ();
                    return result;

                case 4294967187u:
                    result = new ʍʋʋʍʊʊʋʍʊʋʌʋʍʌʌʊʋʌʋʍʌʌʌ();
                    return result;

                case 4294967283u:
                    result = new ʋʌʊʌʍʊʌʌʊʍʍʋʌʊʍʍʋʋʊʊʊʋʋ();
                    return result;

                case 5u:
                    result = new ʋʋʋʋʍʌʍʋʍʋʍʌʋʋʌʊʍʌʌʊʌʌʊ();
                    return result;

                case 60u:
                    result = new ʊʌʋʌʍʋʌʋʊʊʋʊʊʋʋʌʍʋʍʋʌʋʊ();
                    return result;

                case 30u:
                    result = new ʌʌʊʊʊʋʌʍʌʍʋʋʋʍʋʍʌʍʌʍʌʋʋ();
                    return result;

                case 20u:
                    result = new ʋʊʍʊʋʌʍʋʍʊʊʋʋʋʋʋʍʌʌʋʍʊʌ();
                    return result;

                case 35u:
                    result = new ʋʊʋʋʌʌʍʊʊʍʌʍʍʋʌʌʍʌʊʌʋʊʋ();
                    return result;

                case 122u:
                    result = new ʍʌʍʋʍʊʌʊʊʋʍʍʍʋʊʍʌʌʍʋʌʊʍ();
                    return result;

                case 3u:
                    result = new ʊʊʍʋʋʌʍʋʌʍʍʋʌʍʍʌʌʍʍʌʊʌʌ();
                    return result;

                case 4294967161u:
                    result = new ʍʌʋʍʊʍʋʌʍʌʍʌʍʍʋʊʋʊʋʍʍʍʋ();
                    return result;

                case 160u:
                    result = new ʊʌʋʋʌʊʍʊʌʋʊʍʌʍʊʍʍʊʊʌʌʍʍ();
                    return result;

                // uint.MaxValue is an ordinary key in this table, not a sentinel.
                case uint.MaxValue:
                    result = new ʊʋʊʌʊʋʊʌʊʋʋʌʋʊʌʌʌʋʌʌʊʋʌ();
                    return result;

                case 4294967212u:
                    result = new ʋʍʋʍʌʋʊʊʍʋʍʋʌʊʍʍʊʍʋʌʍʋʊ();
                    return result;

                case 4294967262u:
                    result = new ʍʊʋʍʋʍʋʊʊʌʌʋʊʋʍʍʍʌʌʍʊʋʌ();
                    return result;

                case 65u:
                    result = new ʋʌʊʋʋʍʌʍʍʊʍʋʍʋʌʊʍʌʊʍʊʍʋ();
                    return result;

                case 4294967184u:
                    result = new ʋʍʊʍʌʌʍʍʍʌʋʍʌʊʍʋʋʋʋʊʊʌʊ();
                    return result;

                case 141u:
                    result = new ʍʌʊʍʌʋʌʊʋʌʋʍʋʌʍʊʍʌʋʍʌʍʊ();
                    return result;

                case 61u:
                    result = new ʌʌʍʌʍʌʋʊʍʋʍʍʍʊʍʌʍʊʋʋʋʌʊ();
                    return result;

                case 139u:
                    result = new ʊʋʊʋʍʋʌʍʍʋʊʊʌʌʌʌʍʋʊʊʍʍʋ();
                    return result;

                case 4294967153u:
                    result = new ʊʋʋʍʌʋʌʋʍʋʌʋʊʍʍʊʌʊʋʊʌʋʊ();
                    return result;

                case 173u:
                    result = new ʌʋʌʌʊʋʌʊʌʌʊʌʊʋʌʌʋʍʍʋʍʊʍ();
                    return result;

                case 171u:
                    result = new ʋʋʋʋʋʍʍʍʍʌʊʋʍʋʊʋʍʋʍʌʊʍʋ();
                    return result;

                case 4294967189u:
                    result = new ʌʌʌʊʍʌʌʋʍʍʌʌʍʊʌʋʌʊʋʌʍʊʊ();
                    return result;

                case 4294967267u:
                    result = new ʍʌʋʌʊʋʌʋʌʌʊʋʊʍʊʋʋʋʋʌʋʌʊ();
                    return result;

                case 4294967238u:
                    result = new ʊʊʊʋʌʌʋʌʍʌʌʋʌʊʍʋʋʍʌʍʍʍʍ();
                    return result;

                case 145u:
                    result = new ʌʋʋʊʊʌʌʌʍʌʌʋʋʌʊʌʍʋʌʍʊʍʌ();
                    return result;

                case 146u:
                    result = new ʌʌʍʌʍʍʍʍʍʋʌʍʋʊʍʌʌʊʋʋʍʋʍ();
                    return result;

                case 4294967193u:
                    result = new ʊʍʌʌʋʌʌʍʍʍʋʊʋʋʊʋʋʌʍʊʌʋʌ();
                    return result;

                // GuildWarNotice is 129 in this table but 38 in the secondary table, so the two
                // factories cannot be swapped.
                case 129u:
                    result = new GuildWarNotice();
                    return result;
            }
            // Only ids that match no case reach this point. The id is logged before null is
            // returned.
            result = null;
            Logger.LogMessage(string.Concat("MSG_MAIL_CONTENT_COUNTER_ATTACK_BUTTON", typeId, "arrowLancer"));
            return result;
        }

        /// <summary>
        /// Does nothing in the base class, so any body data is read only by a subclass override.
        /// </summary>
        public virtual void ReadBody(MessageStream stream)
        {
        }

        /// <summary>
        /// Expects this.id to have been set beforehand, for instance by the factory's subclass,
        /// because no id is read from the stream here.
        /// </summary>
        public void Read(MessageStream stream)
        {
            // A zero id logs an error and returns before anything is taken from the stream. Both
            // the key and the later read steps are then skipped.
            if (this.id == 0)
            {
                Logger.LogError("MSG_NOT_ENOUGH_ITEM_COUNT");
                return;
            }
            // Overwrites this.key in place through the ref parameter, so any earlier key on this
            // instance is lost.
            stream.Read<SessionKey>(ref this.key);
            // The registry handling below runs only when this check on the key returns true.
            // Otherwise control goes straight to the two read steps at the end.
            if (this.key.ʍʌʍʍʊʍʌʌʋʊʊʋʋʊʍʍʍʍʍʌʍʋʍ())
            {
                object[] args = new object[] { null, "//", null, null, null };
                args[0] = this.key.first;
                args[4] = "CLReward_RewardType";
                args[0] = this.key.second;
                Logger.LogError(string.Concat(args));
                // Looks up whatever message the registry already holds under the same key.
                Message existing = MessageRegistry.Instance().ʍʋʍʊʋʋʋʋʍʌʊʌʋʌʊʋʋʊʊʋʋʊʌ(this.key);
                // When no entry exists, this message is registered under its key.
                if (existing == null)
                {
                    Logger.LogMessage("MSG_RANKING_OUT_OF_RANGE" + this.key);
                    MessageRegistry.Instance().Register(this, this.key);
                }
                else if ((existing.id != this.id) || !ReferenceEquals(existing, this))
                {
                    // Adds one extra log line only for the id pair -104 (this message) and -95
                    // (the stored one), and only when they are distinct objects.
                    if (((this.id == -104) && (existing.id == -95)) && !ReferenceEquals(existing, this))
                    {
                        Logger.ʍʍʌʌʍʋʍʍʌʌʋʍʌʋʌʌʋʋʌʊʌʋʋ("MSG_ARMY_TYPE_LONG_" + this.key.first.ToString() + "/" + this.key.second.ToString());
                    }
                    Logger.LogMessage("dulpucate key");
                    // The previous entry is handed to the registry first and this message is
                    // registered under the same key afterwards. Swapping the two calls would
                    // change what the registry ends up holding for that key.
                    MessageRegistry.ʍʊʋʌʍʍʍʌʍʊʍʋʋʊʌʍʍʍʋʍʌʊʌ().ʌʌʌʍʋʋʋʋʊʌʋʊʋʍʋʊʌʌʍʊʍʍʋ(existing);
                    Logger.ʌʋʋʍʊʍʋʊʍʌʍʋʊʊʌʌʌʋʌʋʌʍʊ("Constitution increases health" + this.key);
                    MessageRegistry.ʍʊʋʌʍʍʍʌʍʊʍʋʋʊʌʍʍʍʋʍʌʊʌ().ʊʌʌʊʋʍʌʋʍʍʍʍʊʍʋʊʌʊʋʊʋʍʊ(this, this.key);
                }
            }
            // Both read steps run after the key, whatever the registry outcome, and they run in
            // this fixed order.
            this.ʋʍʍʍʋʊʋʍʊʌʍʊʍʊʊʋʍʌʌʊʌʍʍ(stream);
            this.ʍʌʋʊʌʍʋʊʊʍʌʊʊʌʌʍʍʊʋʌʍʋʍ(stream);
        }

        /// <summary>
        /// Does nothing in the base class, so a subclass decides what applying a payload means.
        /// </summary>
        public virtual void ApplyPayload(Payload payload)
        {
        }

        /// <summary>
        /// Same shape as CreateByType but with a separate id table. Many classes appear in both
        /// under different ids; for example, 65 here yields ʋʌʌʌʍʌʊʊʌʍʌʌʋʌʊʌʊʍʊʋʍʍʍ, not the class
        /// the primary table gives for 65.
        /// </summary>
        public static Message CreateBySecondaryType(uint typeId)
        {
            Message result;
            switch (typeId)
            {
                case 54u:
                    result = new ʋʋʊʌʍʋʊʍʊʍʌʌʊʊʌʌʌʋʌʍʍʌʌ();
                    return result;

                case 65u:
                    result = new ʋʌʌʌʍʌʊʊʌʍʌʌʋʌʊʌʊʍʊʋʍʍʍ();
                    return result;

                case 4294967137u:
                    result = new ʊʍʊʌʍʍʋʌʌʍʍʊʌʊʌʌʍʌʋʋʋʋʍ();
                    return result;

                case 153u:
                    result = new ʋʌʍʍʌʌʊʋʊʍʍʌʌʊʊʌʊʍʌʊʊʋʋ();
                    return result;

                case 4294967127u:
                    result = new ʌʌʌʋʋʊʊʋʌʍʋʋʊʌʌʋʌʋʊʋʊʋʌ();
                    return result;

                case 117u:
                    result = new ʋʊʍʍʊʋʋʋʌʊʊʍʍʋʋʍʋʊʋʍʋʍʌ();
                    return result;

                case 4294967163u:
                    result = new ʍʊʋʋʌʍʍʊʌʌʍʋʊʍʍʍʌʍʊʌʌʌʍ();
                    return result;

                case 41u:
                    result = new ʍʋʋʍʊʊʋʍʊʋʌʋʍʌʌʊʋʌʋʍʌʌʌ();
                    return result;

                case 159u:
                    result = new ʋʌʊʌʍʊʌʌʊʍʍʋʌʊʍʍʋʋʊʊʊʋʋ();
                    return result;

                case 4294967102u:
                    result = new ʋʋʋʋʍʌʍʋʍʋʍʌʋʋʌʊʍʌʌʊʌʌʊ();
                    return result;

                case 26u:
                    result = new ʊʌʋʌʍʋʌʋʊʊʋʊʊʋʋʌʍʋʍʋʌʋʊ();
                    return result;

                case 4294967174u:
                    result = new ʌʌʊʊʊʋʌʍʌʍʋʋʋʍʋʍʌʍʌʍʌʋʋ();
                    return result;

                case 34u:
                    result = new ʌʋʍʍʊʋʌʋʌʊʋʌʌʊʋʊʋʍʋʍʋʊʊ();
                    return result;

                case 4294967243u:
                    result = new ʋʊʍʊʋʌʍʋʍʊʊʋʋʋʋʋʍʌʌʋʍʊʌ();
                    return result;

                case 168u:
                    result = new ʋʊʋʋʌʌʍʊʊʍʌʍʍʋʌʌʍʌʊʌʋʊʋ();
                    return result;

                case 103u:
                    result = new ʍʌʍʋʍʊʌʊʊʋʍʍʍʋʊʍʌʌʍʋʌʊʍ();
                    return result;

                case 4294967240u:
                    result = new ʊʊʍʋʋʌʍʋʌʍʍʋʌʍʍʌʌʍʍʌʊʌʌ();
                    return result;

                case 4294967186u:
                    result = new ʍʌʋʍʊʍʋʌʍʌʍʌʍʍʋʊʋʊʋʍʍʍʋ();
                    return result;

                case 4294967259u:
                    result = new ʊʌʋʋʌʊʍʊʌʋʊʍʌʍʊʍʍʊʊʌʌʍʍ();
                    return result;

                case 31u:
                    result = new ʊʋʊʌʊʋʊʌʊʋʋʌʋʊʌʌʌʋʌʌʊʋʌ();
                    return result;

                case 4294967150u:
                    result = new ʋʍʋʍʌʋʊʊʍʋʍʋʌʊʍʍʊʍʋʌʍʋʊ();
                    return result;

                case 39u:
                    result = new ʍʊʋʍʋʍʋʊʊʌʌʋʊʋʍʍʍʌʌʍʊʋʌ();
                    return result;

                case 135u:
                    result = new ʋʌʊʋʋʍʌʍʍʊʍʋʍʋʌʊʍʌʊʍʊʍʋ();
                    return result;

                case 4294967266u:
                    result = new ʋʍʊʍʌʌʍʍʍʌʋʍʌʊʍʋʋʋʋʊʊʌʊ();
                    return result;

                case 28u:
                    result = new ʍʌʊʍʌʋʌʊʋʌʋʍʋʌʍʊʍʌʋʍʌʍʊ();
                    return result;

                case 4294967232u:
                    result = new ʊʋʊʋʍʋʌʍʍʋʊʊʌʌʌʌʍʋʊʊʍʍʋ();
                    return result;

                case 171u:
                    result = new ʊʋʋʍʌʋʌʋʍʋʌʋʊʍʍʊʌʊʋʊʌʋʊ();
                    return result;

                case 150u:
                    result = new ʌʋʌʌʊʋʌʊʌʌʊʌʊʋʌʌʋʍʍʋʍʊʍ();
                    return result;

                case 69u:
                    result = new ʋʋʋʋʋʍʍʍʍʌʊʋʍʋʊʋʍʋʍʌʊʍʋ();
                    return result;

                case 4294967220u:
                    result = new ʌʌʌʊʍʌʌʋʍʍʌʌʍʊʌʋʌʊʋʌʍʊʊ();
                    return result;

                case 4294967148u:
                    result = new ʍʌʋʌʊʋʌʋʌʌʊʋʊʍʊʋʋʋʋʌʋʌʊ();
                    return result;

                case 74u:
                    result = new ʊʊʊʋʌʌʋʌʍʌʌʋʌʊʍʋʋʍʌʍʍʍʍ();
                    return result;

                case 68u:
                    result = new ʌʋʋʊʊʌʌʌʍʌʌʋʋʌʊʌʍʋʌʍʊʍʌ();
                    return result;

                case 90u:
                    result = new ʌʌʍʌʍʍʍʍʍʋʌʍʋʊʍʌʌʊʋʋʍʋʍ();
                    return result;

                case 4294967235u:
                    result = new ʌʊʋʍʌʊʋʍʊʍʊʌʌʊʌʊʍʊʌʋʌʋʍ();
                    return result;

                case 136u:
                    result = new ʊʍʌʌʋʌʌʍʍʍʋʊʋʋʊʋʋʌʍʊʌʋʌ();
                    return result;

                // In this table GuildWarNotice is reached with 38.
                case 38u:
                    result = new GuildWarNotice();
                    return result;
            }
            // An unmatched id falls through to a logged null result, just as in the primary
            // factory.
            result = null;
            Logger.LogMessage(string.Concat("effect008_hit2P", typeId, "SurveyImportant"));
            return result;
        }

        /// <summary>
        /// Per-field hook keyed by a ushort field id. It ignores every field in the base class.
        /// </summary>
        public virtual void ReadField(ushort fieldId, MessageStream stream)
        {
        }

        /// <summary>
        /// Reads a Payload directly into this.payload through ref. Subclasses that override this
        /// method replace the read entirely unless they call the base version.
        /// </summary>
        public virtual void ReadPayload(MessageStream stream)
        {
            stream.Read<Payload>(ref this.payload);
        }

        /// <summary>
        /// The id is written first, yet Read never reads an id, so whoever reads the stream must
        /// consume the id and create the instance before calling Read. The key comes next, matching
        /// where Read starts, and the payload is written last.
        /// </summary>
        public void Write(MessageStream stream)
        {
            stream.ʋʌʋʌʋʌʋʌʍʍʊʌʌʋʍʋʋʌʋʍʍʌʌ(this.id);
            stream.Write<SessionKey>(this.key);
            stream.Write<Payload>(this.payload);
        }
    }
}
