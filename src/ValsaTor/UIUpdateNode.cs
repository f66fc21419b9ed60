/*
 * Stores the update tree as a first-child/next-sibling linked structure. Each node keeps a key and
 * its object, Child points to the first child, and Sibling points to the next node on the same
 * level. The tools code builds the tree by attaching nodes, and Release tears a branch down by
 * clearing its links.
 */
using UnityEngine;

namespace ValsaTor
{
    /// <summary>
    /// UIUpdate更新树
    /// </summary>
    public class UIUpdateNode : IWrap
    {
        public string UpdateKey;
        public UnityEngine.Object Target;
        public UIUpdateNode Sibling;
        public UIUpdateNode Child;

        public UIUpdateNode GetSibling() { return Sibling; }
        public UIUpdateNode GetChild() { return Child; }

        public UIUpdateNode(string ukey, UnityEngine.Object target) { UpdateKey = ukey; Target = target; }

        /// <summary>
        /// 附加到树枝上
        /// </summary>
        public void AttachedAsSibling(UIUpdateNode target)
        {
            if (target != null)
            {
                var orignSibling = target.Sibling;
                // Splices this node in directly after target, so the rest of target's sibling
                // chain follows this node.
                target.Sibling = this;
                Sibling = orignSibling;
            }
        }
        /// <summary>
        /// 附加到子节点上
        /// </summary>
        public void AttachedAsChild(UIUpdateNode target)
        {
            if (target != null)
            {
                var originChild = target.Child;
                target.Child = this;
                // The new node becomes the first child and the previous first child follows it, so
                // children end up in reverse order of attachment.
                Sibling = originChild;
            }
        }

        /// <summary>
        /// 释放该节点下的所有子节点数据（对象池）
        /// </summary>
        public void Release()
        {
            breakAndDispose(this);
        }

        void breakAndDispose(UIUpdateNode node)
        {
            UIUpdateNode next = node;
            while (next != null)
            {
                // This is read before Dispose clears the link. The walk follows Sibling from the
                // starting node, so Release also clears the nodes after this one on its level, not
                // only its children.
                UIUpdateNode tmp = next.Sibling;
                if (next.Child != null)
                {
                    breakAndDispose(next.Child);
                }
                next.Dispose();
                next = tmp;
            }
        }
        public override string ToString()
        {
            return UIUpdateTools.StringUIUpdateNode(this);
        }

        public void Dispose()
        {
            Target = null;
            Sibling = null;
            Child = null;
        }
    }
}
