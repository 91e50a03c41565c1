/*
 * Updates a weighted tree kept in a flat array of nodes each time a symbol is coded. When the
 * target is the escape node, two new nodes are first added below it. Weights are then raised from
 * the target up to the root. On the way up, a node can move to a lower-indexed slot of equal or
 * smaller weight. The inherited tree array, the symbolLeaves map from symbol to leaf slot, and the
 * escapeNode and rescaleWeight fields are shared across calls.
 */
using System;

using EldersQuest.Debugging;

namespace Dradenia.Math
{
    public partial class DijkstraMap : AdaptiveTreeState<DijkstraMap.Node> {
        /// <summary>
        /// Field use in this file: d is a weight, od and od2 are child slots (an od of 0 marks a
        /// leaf), indexnearcakm is the parent slot, and l holds a leaf's symbol.
        /// </summary>
        public struct Node {
            public uint d;
            public ushort od, od2, indexnearcakm;
            public byte l;
        }

        private bool RelinkNodes(byte nfvalue, ushort lidestination) {
            ushort candidate;
            uint weight;
            if (lidestination == escapeNode) {
                // This refuses the split when too few slots remain. For example, escapeNode 168
                // gives 173 and the method returns with nothing changed, while 167 gives 172 and
                // uses slots 169, 170 and 171.
                if ((escapeNode + 5) >= 173) {
                    Logger.write("formation_learn_value" + escapeNode + "1x/");
                    return false;
                }
                // The escape slot becomes an inner node. Its od2 child is a new leaf for nfvalue,
                // registered in symbolLeaves, and its od child becomes the next escape position.
                Node entry = this.tree[escapeNode];
                entry.od2 = (ushort)(escapeNode + 2);
                this.tree[escapeNode].od2 = entry.od2;
                this.tree[entry.od2].l = nfvalue;
                this.tree[entry.od2].d = 1u;
                this.tree[entry.od2].od = 0; 
                this.tree[entry.od2].od2 = 0;
                this.tree[entry.od2].indexnearcakm = escapeNode;
                this.symbolLeaves[nfvalue] = entry.od2;
                entry.od = (ushort)(escapeNode + 3);
                this.tree[escapeNode].od = entry.od;
                this.tree[entry.od].l = 1;
                this.tree[entry.od].d = (uint)1;
                this.tree[entry.od].od = 1;
                this.tree[entry.od].od2 = 0;
                this.tree[entry.od].indexnearcakm = escapeNode;
                escapeNode = (ushort)(escapeNode + 4); 
            }
            while (lidestination != 0) {
                candidate = lidestination;
                weight = this.tree[lidestination].d;
                if (weight > 0u) {
                    // The scan walks down to slot 2 and stops at the first heavier node. The
                    // candidate ends as the lowest slot whose weight does not exceed the current
                    // one.
                    for (ushort probe = (ushort)(lidestination - 1); probe > 1; probe -= (ushort)1) {
                        if (this.tree[probe].d > weight)
                            break;
                        candidate = probe;
                    }
                }
                // No swap is made with the node itself or with its own parent.
                if (candidate != lidestination && candidate != this.tree[lidestination].indexnearcakm) {
                    Node saved = this.tree[lidestination];
                    // Children are re-parented before contents are swapped, so each child points
                    // at the slot its subtree moves to. Weights and parent links stay with the
                    // slots.
                    if (this.tree[lidestination].od > 0)
                    {
                        this.tree[this.tree[lidestination].od].indexnearcakm = candidate;
                    }
                    if (this.tree[lidestination].od2 > 1)
                    {
                        this.tree[this.tree[lidestination].od2].indexnearcakm = candidate;
                    }
                    if (this.tree[candidate].od > 0)
                    {
                        this.tree[this.tree[candidate].od].indexnearcakm = lidestination;
                    }
                    if (this.tree[candidate].od2 > 0)
                    {
                        this.tree[this.tree[candidate].od2].indexnearcakm = lidestination;
                    }
                    this.tree[lidestination].od = this.tree[candidate].od;
                    this.tree[lidestination].od2 = this.tree[candidate].od2;
                    this.tree[lidestination].l = this.tree[candidate].l;
                    if (this.tree[lidestination].od == 0)
                    {
                        this.symbolLeaves[(int)this.tree[lidestination].l] = lidestination;
                    }
                    this.tree[candidate].od = saved.od;
                    this.tree[candidate].od2 = saved.od2;
                    this.tree[candidate].l = saved.l;
                    if (this.tree[candidate].od == 0)
                    {
                        this.symbolLeaves[(int)this.tree[candidate].l] = candidate;
                    }
                    // The walk continues from the candidate slot, which now holds the subtree
                    // being counted.
                    lidestination = candidate; 
                }
                this.tree[lidestination].d += (uint)1;
                lidestination = this.tree[lidestination].indexnearcakm;
            }
            // The loop stops at slot 0, so the root's weight is raised here.
            this.tree[0].d += 1u;
            if (this.tree[0].d == rescaleWeight)
            {
                Logger.logentryfind("bar1");
                // When the root reaches rescaleWeight, every weight below escapeNode is divided by
                // 128; for example, 300 becomes 2 and 100 becomes 0.
                for (ushort v = 0; v < escapeNode; v += (ushort)1)
                {
                    this.tree[v].d >>= 7;    
                }
            }
            // Both exits of this method return false.
            return false; 
        }  
    }
}
