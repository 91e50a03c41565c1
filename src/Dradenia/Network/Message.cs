/*
 * Builds and serializes network messages: two static factories turn a numeric message id into a
 * new message object, one factory per id scheme, and the instance methods move a message's id,
 * session key and payload to and from a MessageStream. Write emits id, key and payload in that
 * order, while Read consumes only key and payload, so the object's id must be set before Read
 * runs. After reading the key, Read makes MessageRegistry hold this object for that key, then
 * reads the payload and passes it to OnPayload. Subclasses add behaviour through the virtual
 * ReadPayload, the OnPayload hook and several other empty virtual methods.
 */
using System.Runtime.CompilerServices;
using ʊʋʐʋʐʊ;
using ʋʊʋ;
using ʍʋʍ.ʋʊʍ.ʌʊʊ;
using ʍʋʍ.ʋʊʍ.ʊʌʊ;
using ʍʋʍ.ʋʊʍ.ʌʌʌ;
using ʍʋʍ.ʋʊʍ.ʍʌʌ;
using ʍʋʍ.ʋʊʍ.ʋʍʋ;
using ʍʋʍ.ʋʊʍ.ʋʋʍ;
using ʍʋʍ.ʋʌʌ;
using ʊʋʐʋʐʊ.ʌʍʊ.ʌʊʌ.ʍʍʋ.ʋʍʌ;
using ʊʋʐʋʐʊ.ʌʍʊ.ʌʊʌ.ʍʍʋ.ʌʍʋ;
using ʍʋʍ.ʊʊʍʊ;

namespace Dradenia.Network
{
    public partial class Message : MessageBase
    {
        /// <summary>
        /// Maps an id from the first scheme to a new message object, or to null for an id with no
        /// case. The two schemes are not interchangeable: GuildWarNotice is 171 here but 4294967169
        /// in CreateFromSecondScheme, and 137 here builds a different type than 137 does there, so
        /// an id must be decoded with the scheme it was written in.
        /// </summary>
        public static Message CreateFromFirstScheme(uint messageId)
        {
            Message result = null;
            switch (messageId)
            {
                case 4294967224u:
                    result = new ʋʋʊʌʍʋʊʍʊʍʌʌʊʊʌʌʌʋʌʍʍʌʌ();
                    break;
                    
                case 4294967235u:
                    result = new ʋʌʌʌʍʌʊʊʌʍʌʌʋʌʊʌʊʍʊʋʍʍʍ();
                    break;
                
                case 17u:
                    result = new ʊʍʊʌʍʍʋʌʌʍʍʊʌʊʌʌʍʌʋʋʋʋʍ();
                    break;

                case 88u:
                    result = new ʍʌʋʌʊʋʌʋʌʌʊʋʊʍʊʋʋʋʋʌʋʌʊ();
                    break;

                case 137u:
                    result = new ʌʌʌʊʍʌʌʋʍʍʌʌʍʊʌʋʌʊʋʌʍʊʊ();
                    break;

                case 87u:
                    result = new ʋʊʍʍʊʋʋʋʌʊʊʍʍʋʋʍʋʊʋʍʋʍʌ();
                    break;

                case 180u:
                    result = new ʌʋʋʊʊʌʌʌʍʌʌʋʋʌʊʌʍʋʌʍʊʍʌ();
                    break;

                case 107u:
                    result = new ʌʌʍʌʍʍʍʍʍʋʌʍʋʊʍʌʌʊʋʋʍʋʍ();
                    break;

                case 127u:
                    result = new ʋʌʍʍʌʌʊʋʊʍʍʌʌʊʊʌʊʍʌʊʊʋʋ();
                    break;

                case 149u:
                    result = new ʍʊʋʋʌʍʍʊʌʌʍʋʊʍʍʍʌʍʊʌʌʌʍ();
                    break;

                case 116u:
                    result = new ʌʌʌʋʋʊʊʋʌʍʋʋʊʌʌʋʌʋʊʋʊʋʌ();
                    break;

                case 56u:
                    result = new ʋʌʊʌʍʊʌʌʊʍʍʋʌʊʍʍʋʋʊʊʊʋʋ();
                    break;

                case 4294967140u:
                    result = new ʍʋʋʍʊʊʋʍʊʋʌʋʍʌʌʊʋʌʋʍʌʌʌ();
                    break;

                case 4294967153u:
                    result = new ʋʋʋʋʍʌʍʋʍʋʍʌʋʋʌʊʍʌʌʊʌʌʊ();
                    break;

                case 117u:
                    result = new ʊʌʋʌʍʋʌʋʊʊʋʊʊʋʋʌʍʋʍʋʌʋʊ();
                    break;

                case 4294967103u:
                    result = new ʌʌʊʊʊʋʌʍʌʍʋʋʋʍʋʍʌʍʌʍʌʋʋ();
                    break;

                case 4294967238u:
                    result = new ʌʋʍʍʊʋʌʋʌʊʋʌʌʊʋʊʋʍʋʍʋʊʊ();
                    break;

                case 4294967152u:
                    result = new ʋʊʍʊʋʌʍʋʍʊʊʋʋʋʋʋʍʌʌʋʍʊʌ();
                    break;

                case 169u:
                    result = new ʋʊʋʋʌʌʍʊʊʍʌʍʍʋʌʌʍʌʊʌʋʊʋ();
                    break;

                case 4294967131u:
                    result = new ʍʌʍʋʍʊʌʊʊʋʍʍʍʋʊʍʌʌʍʋʌʊʍ();
                    break;

                case 150u:
                    result = new ʊʊʍʋʋʌʍʋʌʍʍʋʌʍʍʌʌʍʍʌʊʌʌ();
                    break;

                case 182u:
                    result = new ʍʌʋʍʊʍʋʌʍʌʍʌʍʍʋʊʋʊʋʍʍʍʋ();
                    break;

                case 4294967229u:
                    result = new ʊʌʋʋʌʊʍʊʌʋʊʍʌʍʊʍʍʊʊʌʌʍʍ();
                    break;

                case 4294967111u:
                    result = new ʊʋʊʌʊʋʊʌʊʋʋʌʋʊʌʌʌʋʌʌʊʋʌ();
                    break;

                case 4294967198u:
                    result = new ʋʍʋʍʌʋʊʊʍʋʍʋʌʊʍʍʊʍʋʌʍʋʊ();
                    break;

                case 160u:
                    result = new ʍʊʋʍʋʍʋʊʊʌʌʋʊʋʍʍʍʌʌʍʊʋʌ();
                    break;

                case 58u:
                    result = new ʋʌʊʋʋʍʌʍʍʊʍʋʍʋʌʊʍʌʊʍʊʍʋ();
                    break;

                case 4294967114u:
                    result = new ʋʍʊʍʌʌʍʍʍʌʋʍʌʊʍʋʋʋʋʊʊʌʊ();
                    break;

                // Zero is a valid id in this scheme and builds an object, so a null result never
                // comes from id 0 here.
                case 0u:
                    result = new ʌʊʋʍʌʊʋʍʊʍʊʌʌʊʌʊʍʊʌʋʌʋʍ();
                    break;

                case 152u:
                    result = new ʌʌʍʌʍʌʋʊʍʋʍʍʍʊʍʌʍʊʋʋʋʌʊ();
                    break;

                case 4294967248u:
                    result = new ʊʋʊʋʍʋʌʍʍʋʊʊʌʌʌʌʍʋʊʊʍʍʋ();
                    break;

                case 4294967154u:
                    result = new ʊʋʋʍʌʋʌʋʍʋʌʋʊʍʍʊʌʊʋʊʌʋʊ();
                    break;

                case 4294967284u:
                    result = new ʌʋʌʌʊʋʌʊʌʌʊʌʊʋʌʌʋʍʍʋʍʊʍ();
                    break;

                case 113u:
                    result = new ʋʋʋʋʋʍʍʍʍʌʊʋʍʋʊʋʍʋʍʌʊʍʋ();
                    break;

                case 171u:
                    result = new GuildWarNotice();
                    break;

                // Every id without a case ends here: the result stays null and the id is put into
                // the error text, so callers must check for null before using the message.
                default:
                    result = null;
                    Logger.LogError("MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_GLUE" + messageId + "(+");
                    break;
            }
            return result;
        }

        /// <summary>
        /// Same contract as CreateFromFirstScheme, with different numbers. It also builds three
        /// types the first scheme has no case for (ids 11, 4294967133 and 151). The value
        /// 4294967140 is in both switches but builds a different type in each.
        /// </summary>
        public static Message CreateFromSecondScheme(uint messageId)
        {
            Message result = null;
            switch (messageId)
            {
                case 4294967179u:
                    result = new ʋʋʊʌʍʋʊʍʊʍʌʌʊʊʌʌʌʋʌʍʍʌʌ();
                    break;
                    
                case 4294967268u:
                    result = new ʋʌʌʌʍʌʊʊʌʍʌʌʋʌʊʌʊʍʊʋʍʍʍ();
                    break;
                
                case 33u:
                    result = new ʊʍʊʌʍʍʋʌʌʍʍʊʌʊʌʌʍʌʋʋʋʋʍ();
                    break;

                case 105u:
                    result = new ʌʌʌʊʍʌʌʋʍʍʌʌʍʊʌʋʌʊʋʌʍʊʊ();
                    break;

                case 137u:
                    result = new ʍʌʋʌʊʋʌʋʌʌʊʋʊʍʊʋʋʋʋʌʋʌʊ();
                    break;

                case 99u:
                    result = new ʋʊʍʍʊʋʋʋʌʊʊʍʍʋʋʍʋʊʋʍʋʍʌ();
                    break;

                case 4294967172u:
                    result = new ʌʋʋʊʊʌʌʌʍʌʌʋʋʌʊʌʍʋʌʍʊʍʌ();
                    break;

                case 4294967223u:
                    result = new ʌʌʍʌʍʍʍʍʍʋʌʍʋʊʍʌʌʊʋʋʍʋʍ();
                    break;

                case 4294967190u:
                    result = new ʋʌʍʍʌʌʊʋʊʍʍʌʌʊʊʌʊʍʌʊʊʋʋ();
                    break;

                case 4294967151u:
                    result = new ʍʊʋʋʌʍʍʊʌʌʍʋʊʍʍʍʌʍʊʌʌʌʍ();
                    break;

                case 4294967097u:
                    result = new ʌʌʌʋʋʊʊʋʌʍʋʋʊʌʌʋʌʋʊʋʊʋʌ();
                    break;

                case 11u:
                    result = new ʊʊʊʋʌʌʋʌʍʌʌʋʌʊʍʋʋʍʌʍʍʍʍ();
                    break;

                case 6u:
                    result = new ʋʌʊʌʍʊʌʌʊʍʍʋʌʊʍʍʋʋʊʊʊʋʋ();
                    break;

                case 120u:
                    result = new ʍʋʋʍʊʊʋʍʊʋʌʋʍʌʌʊʋʌʋʍʌʌʌ();
                    break;

                case 40u:
                    result = new ʋʋʋʋʍʌʍʋʍʋʍʌʋʋʌʊʍʌʌʊʌʌʊ();
                    break;

                case 25u:
                    result = new ʊʌʋʌʍʋʌʋʊʊʋʊʊʋʋʌʍʋʍʋʌʋʊ();
                    break;

                case 36u:
                    result = new ʌʌʊʊʊʋʌʍʌʍʋʋʋʍʋʍʌʍʌʍʌʋʋ();
                    break;

                case 4294967116u:
                    result = new ʌʋʍʍʊʋʌʋʌʊʋʌʌʊʋʊʋʍʋʍʋʊʊ();
                    break;

                case 4294967211u:
                    result = new ʋʊʍʊʋʌʍʋʍʊʊʋʋʋʋʋʍʌʌʋʍʊʌ();
                    break;

                case 51u:
                    result = new ʋʊʋʋʌʌʍʊʊʍʌʍʍʋʌʌʍʌʊʌʋʊʋ();
                    break;

                case 177u:
                    result = new ʍʌʍʋʍʊʌʊʊʋʍʍʍʋʊʍʌʌʍʋʌʊʍ();
                    break;

                case 108u:
                    result = new ʊʊʍʋʋʌʍʋʌʍʍʋʌʍʍʌʌʍʍʌʊʌʌ();
                    break;

                case 73u:
                    result = new ʍʌʋʍʊʍʋʌʍʌʍʌʍʍʋʊʋʊʋʍʍʍʋ();
                    break;

                case 31u:
                    result = new ʊʌʋʋʌʊʍʊʌʋʊʍʌʍʊʍʍʊʊʌʌʍʍ();
                    break;

                case 4294967159u:
                    result = new ʊʋʊʌʊʋʊʌʊʋʋʌʋʊʌʌʌʋʌʌʊʋʌ();
                    break;

                case 4294967140u:
                    result = new ʋʍʋʍʌʋʊʊʍʋʍʋʌʊʍʍʊʍʋʌʍʋʊ();
                    break;

                // 4294967295 is uint.MaxValue, so the largest possible id maps to a message type
                // in this scheme.
                case 4294967295u:
                    result = new ʍʊʋʍʋʍʋʊʊʌʌʋʊʋʍʍʍʌʌʍʊʋʌ();
                    break;

                case 4294967133u:
                    result = new ʊʍʌʌʋʌʌʍʍʍʋʊʋʋʊʋʋʌʍʊʌʋʌ();
                    break;

                case 4294967276u:
                    result = new ʋʌʊʋʋʍʌʍʍʊʍʋʍʋʌʊʍʌʊʍʊʍʋ();
                    break;

                case 3u:
                    result = new ʋʍʊʍʌʌʍʍʍʌʋʍʌʊʍʋʋʋʋʊʊʌʊ();
                    break;

                case 115u:
                    result = new ʌʊʋʍʌʊʋʍʊʍʊʌʌʊʌʊʍʊʌʋʌʋʍ();
                    break;

                case 151u:
                    result = new ʍʌʊʍʌʋʌʊʋʌʋʍʋʌʍʊʍʌʋʍʌʍʊ();
                    break;

                case 4294967244u:
                    result = new ʊʋʊʋʍʋʌʍʍʋʊʊʌʌʌʌʍʋʊʊʍʍʋ();
                    break;

                case 4294967274u:
                    result = new ʌʌʍʌʍʌʋʊʍʋʍʍʍʊʍʌʍʊʋʋʋʌʊ();
                    break;

                case 4294967135u:
                    result = new ʊʋʋʍʌʋʌʋʍʋʌʋʊʍʍʊʌʊʋʊʌʋʊ();
                    break;

                case 4294967110u:
                    result = new ʌʋʌʌʊʋʌʊʌʌʊʌʊʋʌʌʋʍʍʋʍʊʍ();
                    break;

                case 2u:
                    result = new ʋʋʋʋʋʍʍʍʍʌʊʋʍʋʊʋʍʋʍʌʊʍʋ();
                    break;

                case 4294967169u:
                    result = new GuildWarNotice();
                    break;

                // Unknown ids also give null here, but they are logged with LogMessage, not
                // LogError, so a miss in this scheme is not reported as an error.
                default:
                    result = null;
                    Logger.LogMessage("Crit increases the chance of landing a critical strike" + messageId + "MSG_PLAYER_DETAIL_HEADER");
                    break;
            }
            return result;
        }

        /// <summary>
        /// The base reads the payload straight into the payload field by ref, replacing its
        /// previous contents; a derived message can override this to read its own payload layout.
        /// </summary>
        public virtual void ReadPayload(MessageStream stream)
        {
            stream.Read<Payload>(ref payload);
        }

        /// <summary>
        /// Empty in the base class. Read calls it through PassPayloadToHook after ReadPayload
        /// returns, so an override gets the payload field as it was just read.
        /// </summary>
        public virtual void OnPayload(Payload payload)
        {
        }

        /// <summary>
        /// Field order is id, key, payload. Read takes key then payload but not the id, so code
        /// reading this output has to take the id off the stream itself before calling Read on the
        /// right object.
        /// </summary>
        public void Write(MessageStream stream)
        {
            stream.Write(id);
            stream.Write<SessionKey>(key);
            stream.Write<Payload>(payload);
        }

        /// <summary>
        /// Empty virtual method; the base does nothing, and none of this class's own methods call
        /// it.
        /// </summary>
        public virtual void ʌʋʌʍʌʋʌʋʊʌʌʋʌʊʊʋʌʌʌʌʌʊʊ(Payload payload)
        {
        }

        /// <summary>
        /// Empty virtual taking the stream; a subclass supplies any behaviour.
        /// </summary>
        public virtual void ʋʌʊʍʊʌʍʊʋʌʋʋʍʍʊʍʋʌʊʋʍʊʋ(MessageStream stream)
        {
        }

        /// <summary>
        /// Empty virtual taking a payload; base behaviour is a no-op.
        /// </summary>
        public virtual void ʋʋʊʌʊʌʍʌʍʋʋʌʍʍʋʌʌʍʌʊʍʌʋ(Payload payload)
        {
        }

        /// <summary>
        /// Empty virtual taking a payload; base behaviour is a no-op.
        /// </summary>
        public virtual void ʊʊʋʌʍʌʍʌʌʍʌʍʌʍʊʍʊʍʍʌʌʌʋ(Payload payload)
        {
        }

        /// <summary>
        /// Empty virtual taking the stream; base behaviour is a no-op.
        /// </summary>
        public virtual void ʍʋʌʋʌʊʊʍʍʋʋʌʍʋʌʊʍʊʊʍʍʋʋ(MessageStream stream)
        {
        }

        /// <summary>
        /// Empty virtual that receives both the stream and a payload; base behaviour is a no-op.
        /// </summary>
        public virtual void ʋʊʍʊʊʋʋʊʌʍʊʍʍʌʌʌʌʊʋʋʌʊʌ(MessageStream stream, Payload payload)
        {
        }

        /// <summary>
        /// Mirrors Write without the id field: it reads the key, keeps MessageRegistry in step with
        /// it, reads the payload, and then runs the payload hook.
        /// </summary>
        public void Read(MessageStream stream)
        {
            // An id of 0 stops the read at once: no key or payload is read, the registry is not
            // touched and OnPayload is not called.
            if (this.id == 0)
            {
                Logger.LogMessage("MSG_CLICK_TO_CONTINUE");
                return;
            }
            // Key is read first, which matches the order Write uses after the id.
            stream.Read<SessionKey>(ref key);
            // Only a set key affects the registry; with an unset key the read goes straight to the
            // payload.
            if (key.IsSet())
            {
                Logger.LogMessage(string.Concat("MSG_GUILDWAR_POSITION_LOCK", key.first, "MSG_ARMY_TYPE_LONG_", key.second));
                Message existing = MessageRegistry.Instance().Find(key);
                // No message is registered under this key yet, so this object is registered for
                // it.
                if (existing == null)
                {
                    Logger.LogMessage("tcpClient close" + key);
                    MessageRegistry.Instance().Register(this, key);
                }
                else if (existing.id != this.id || existing != this)
                {
                    // If existing is this object, the ids are equal, so this branch runs exactly
                    // when the registry holds a different object for the key. The new object then
                    // replaces it, so the most recent message read with a key owns it. The -76 /
                    // -44 id pair only adds a log line with both key parts and does not change
                    // what happens next.
                    if (id == -76 && existing.id == -44 && existing != this)
                    {
                        Logger.LogMessage("Commission_Preview1_Type" + key.first.ToString() + "--" + key.second.ToString());
                    }
                    Logger.LogMessage("MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_UNBIASED");
                    // Old entry is removed before the new one is added, so the key is never left
                    // pointing at the replaced message. For example, if A holds key K and B then
                    // reads K, A is unregistered and B is registered.
                    MessageRegistry.Instance().Unregister(existing);
                    Logger.LogMessage("WarCity_Terrain" + key);
                    MessageRegistry.Instance().Register(this, key);
                }
            }
            // Registry work happens before the payload is read, so a lookup by this key already
            // finds this object while ReadPayload runs.
            ReadPayload(stream);
            // The hook runs last, after the payload field has been filled.
            PassPayloadToHook(stream);
        }

        // The closing step of a read: the payload is handed to its hook.
        void PassPayloadToHook(MessageStream stream)
        {
            // Hook receives the field itself, so any change an override of ReadPayload made to
            // payload is visible to OnPayload.
            OnPayload(payload);
        }

        /// <summary>
        /// Empty virtual taking the stream; base behaviour is a no-op.
        /// </summary>
        public virtual void ʍʌʍʋʊʍʍʋʍʍʊʌʊʍʋʊʋʌʊʋʍʍʊ(MessageStream stream)
        {
        }

        /// <summary>
        /// Empty virtual taking a payload; base behaviour is a no-op.
        /// </summary>
        public virtual void ʌʋʌʍʊʍʊʍʌʊʊʊʌʊʋʋʌʊʋʌʋʍʊ(Payload payload)
        {
        }
    }
}
