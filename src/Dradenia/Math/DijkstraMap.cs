using System;

using EldersQuest.Debugging;

namespace Dradenia.Math
{
    public partial class DijkstraMap : AdaptiveTreeState<DijkstraMap.Node> {
        public struct Node {
            public uint d;
            public ushort od, od2, indexnearcakm;
            public byte l;
        }

        /// <summary>
        /// Updates the linked entries for nfvalue starting at lidestination, setting up a new pair
        /// first when lidestination is the next free slot. Returns false on every path.
        /// </summary>
        private bool RelinkNodes(byte nfvalue, ushort lidestination) {
            ushort candidate;
            uint weight;
            if (lidestination == ʋʌʊʍʌʋʋʌʊʍʌʊʋʋʍʍʍʊʋʋʊʋʋ) {
                // The new pair fills slots up to the counter plus 3, and the counter then moves on
                // by 4, so the counter must stay below 168. At 167 the check gives 172, the pair
                // fits and the counter becomes 171. At 168 it gives 173 and the call is refused.
                if ((ʋʌʊʍʌʋʋʌʊʍʌʊʋʋʍʍʍʊʋʋʊʋʋ + 5) >= 173) {
                    Logger.write("formation_learn_value" + ʋʌʊʍʌʋʋʌʊʍʌʊʋʋʍʍʍʊʋʋʊʋʋ + "1x/");
                    return false;
                }
                Node entry = this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[ʋʌʊʍʌʋʋʌʊʍʌʊʋʋʍʍʍʊʋʋʊʋʋ];
                entry.od2 = (ushort)(ʋʌʊʍʌʋʋʌʊʍʌʊʋʋʍʍʍʊʋʋʊʋʋ + 2);
                this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[ʋʌʊʍʌʋʋʌʊʍʌʊʋʋʍʍʍʊʋʋʊʋʋ].od2 = entry.od2;
                this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[entry.od2].l = nfvalue;
                this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[entry.od2].d = 1u;
                this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[entry.od2].od = 0; 
                this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[entry.od2].od2 = 0;
                this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[entry.od2].indexnearcakm = ʋʌʊʍʌʋʋʌʊʍʌʊʋʋʍʍʍʊʋʋʊʋʋ;
                // Records which slot now holds nfvalue so later lookups by value find it.
                this.ʌʊʌʋʍʊʋʌʊʊʍʍʊʍʋʍʌʋʍʍʋʌʍ[nfvalue] = entry.od2;
                entry.od = (ushort)(ʋʌʊʍʌʋʋʌʊʍʌʊʋʋʍʍʍʊʋʋʊʋʋ + 3);
                this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[ʋʌʊʍʌʋʋʌʊʍʌʊʋʋʍʍʍʊʋʋʊʋʋ].od = entry.od;
                this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[entry.od].l = 1;
                this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[entry.od].d = (uint)1;
                this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[entry.od].od = 1;
                this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[entry.od].od2 = 0;
                this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[entry.od].indexnearcakm = ʋʌʊʍʌʋʋʌʊʍʌʊʋʋʍʍʍʊʋʋʊʋʋ;
                ʋʌʊʍʌʋʋʌʊʍʌʊʋʋʍʍʍʊʋʋʊʋʋ = (ushort)(ʋʌʊʍʌʋʋʌʊʍʌʊʋʋʍʍʍʊʋʋʊʋʋ + 4); 
            }
            while (lidestination != 0) {
                candidate = lidestination;
                weight = this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[lidestination].d;
                if (weight > 0u) {
                    // Walks down past entries whose weight does not exceed this one and stops
                    // above slot 1. The lowest such slot becomes the swap target, so slots 0 and 1
                    // are never chosen.
                    for (ushort probe = (ushort)(lidestination - 1); probe > 1; probe -= (ushort)1) {
                        if (this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[probe].d > weight)
                            break;
                        candidate = probe;
                    }
                }
                // An entry is never swapped with the slot its own indexnearcakm names.
                if (candidate != lidestination && candidate != this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[lidestination].indexnearcakm) {
                    // Copied before the swap because the destination's fields are overwritten
                    // first.
                    Node saved = this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[lidestination];
                    if (this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[lidestination].od > 0)
                    {
                        this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[lidestination].od].indexnearcakm = candidate;
                    }
                    if (this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[lidestination].od2 > 1)
                    {
                        this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[lidestination].od2].indexnearcakm = candidate;
                    }
                    if (this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[candidate].od > 0)
                    {
                        this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[candidate].od].indexnearcakm = lidestination;
                    }
                    if (this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[candidate].od2 > 0)
                    {
                        this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[candidate].od2].indexnearcakm = lidestination;
                    }
                    this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[lidestination].od = this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[candidate].od;
                    this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[lidestination].od2 = this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[candidate].od2;
                    this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[lidestination].l = this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[candidate].l;
                    // Keeps the value-to-slot table pointing at the slot that now holds the value.
                    if (this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[lidestination].od == 0)
                    {
                        this.ʌʊʌʋʍʊʋʌʊʊʍʍʊʍʋʍʌʋʍʍʋʌʍ[(int)this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[lidestination].l] = lidestination;
                    }
                    this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[candidate].od = saved.od;
                    this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[candidate].od2 = saved.od2;
                    this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[candidate].l = saved.l;
                    if (this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[candidate].od == 0)
                    {
                        this.ʌʊʌʋʍʊʋʌʊʊʍʍʊʍʋʍʌʋʍʍʋʌʍ[(int)this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[candidate].l] = candidate;
                    }
                    lidestination = candidate; 
                }
                this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[lidestination].d += (uint)1;
                // Moves up through indexnearcakm. The loop ends on reaching slot 0.
                lidestination = this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[lidestination].indexnearcakm;
            }
            this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[0].d += 1u;
            if (this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[0].d == ʋʊʍʊʌʌʋʋʌʊʊʊʊʌʋʋʊʍʊʋʌʍʋ)
            {
                Logger.logentryfind("bar1");
                // Shifting right by 7 divides by 128 and rounds down, so 1000 becomes 7 and 100
                // becomes 0.
                for (ushort v = 0; v < ʋʌʊʍʌʋʋʌʊʍʌʊʋʋʍʍʍʊʋʋʊʋʋ; v += (ushort)1)
                {
                    this.ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ[v].d >>= 7;    
                }
            }
            return false; 
        }  
    }
}
