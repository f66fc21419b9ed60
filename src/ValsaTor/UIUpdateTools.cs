/*
 * Turns the UI hierarchy under an update group into either a flat list or a linked tree of
 * updatable components. Both builders first gather every component under the group's object,
 * inactive ones included, that implements IUIUpdatable and has a non-empty key, in hierarchy
 * order. Each one is then assigned to its nearest enclosing group, with the head group as the
 * fallback. The tree can also be printed as indented text, with one tab per depth.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;

namespace ValsaTor
{
    /// <summary>
    /// UIUpdate工具
    /// </summary>
    public class UIUpdateTools
    {
        public static List<UnityEngine.Object> BuildUpdateList(UIUpdateGroup headGroup)
        {
            List<UnityEngine.Object> list = new List<UnityEngine.Object>();
            List<UIUpdateGroup> groups = new List<UIUpdateGroup>();
            List<UnityEngine.Object> ret = new List<UnityEngine.Object>();
            searchSubUIUpdatables(headGroup.gameObject, ret);
            groups.Clear();
            for (int i = 0; i < ret.Count; i++)
            {
                // For example, with Head > A (group) > B, A's nearest group is Head, so A is
                // listed here. B falls under A and is left to A's own list.
                if (ret[i] != headGroup)
                {
                    if (ret[i] is UIUpdateGroup)
                    {
                        UIUpdateGroup g = ret[i] as UIUpdateGroup;
                        groups.Add(g);
                        // Every nested group, at any depth, builds its own list here.
                        g.BuildUIUpdateList(); //递归附加子节点
                    }
                    UIUpdateGroup p = findParentGroup((ret[i] as MonoBehaviour).transform, groups, headGroup);
                    if (p == headGroup)
                    {
                        list.Add(ret[i]);
                    }
                }
            }
            groups.Clear();
            return list;
        }

        public static UIUpdateNode BuildUpdateTree(UIUpdateGroup headGroup)
        {
            UIUpdateNode tree = new UIUpdateNode(headGroup.UpdateKey, headGroup.Target);
            List<UIUpdateGroup> groups = new List<UIUpdateGroup>();
            List<UnityEngine.Object> ret = new List<UnityEngine.Object>();
            // Maps each group to its node so that later items can find where to attach; the head
            // group maps to the root.
            Dictionary<UIUpdateGroup, UIUpdateNode> deepAttach = new Dictionary<UIUpdateGroup, UIUpdateNode>();
            deepAttach.Add(headGroup, tree);

            searchSubUIUpdatables(headGroup.gameObject, ret);

            groups.Clear();
            for (int i = 0; i < ret.Count; i++)
            {
                if (ret[i] != headGroup)
                {
                    IUIUpdatable iupdatable = ret[i] as IUIUpdatable;
                    UIUpdateNode unode = new UIUpdateNode(iupdatable.UpdateKey, iupdatable.Target);
                    if (ret[i] is UIUpdateGroup)
                    {
                        groups.Add(ret[i] as UIUpdateGroup);
                        deepAttach.Add(ret[i] as UIUpdateGroup, unode);
                    }

                    UIUpdateGroup p = findParentGroup((ret[i] as MonoBehaviour).transform, groups, headGroup);
                    // The lookup only succeeds if the parent group was met earlier in ret, so this
                    // relies on parents coming before their descendants. Because AttachedAsChild
                    // prepends, siblings come out in reverse order.
                    unode.AttachedAsChild(deepAttach[p]);
                }
            }
            groups.Clear();
            return tree;
        }

        static void searchSubUIUpdatables(GameObject go, List<UnityEngine.Object> ret)
        {
            MonoBehaviour[] list = go.GetComponentsInChildren<MonoBehaviour>(true);
            for (int i = 0; i < list.Length; i++)
            {
                if ((list[i] != null) && (list[i] is IUIUpdatable) && (!string.IsNullOrEmpty((list[i] as IUIUpdatable).UpdateKey))) //筛掉不是IUIUpdatable和null对象
                {
                    ret.Add(list[i]);
                }
            }
        }

        static UIUpdateGroup findParentGroup(Transform current, List<UIUpdateGroup> uigroups, UIUpdateGroup rootGroup)
        {
            // Starts at the parent so that a group is never reported as its own parent. The climb
            // stops at the root's transform and returns the root if no collected group lies in
            // between.
            current = current.parent;
            while ((current != null) && (current != rootGroup.transform))
            {
                // Scans the most recently added groups first; only groups already collected can
                // match.
                for (int i = uigroups.Count - 1; i >= 0; i--)
                {
                    if (current == uigroups[i].transform)
                    {
                        return uigroups[i];
                    }
                }
                current = current.parent;
            }
            return rootGroup;
        }

        public static string StringUIUpdateNode(UIUpdateNode node)
        {
            if (node == null)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder($"[UIUpdateTree]\n{node.UpdateKey}<{node.Target.name}>\n");

            // Only the root's children are walked, so the root's siblings are not printed.
            writeNode(node.Child, sb, "\t");

            return sb.ToString();
        }

        static void writeNode(UIUpdateNode node, StringBuilder sb, string tab)
        {
            if (node != null)
            {
                sb.Append(tab + node.UpdateKey + "<" + node.Target.name + ">\n");
                if (node.Child != null)
                {
                    // Children get one more tab, while siblings keep the same indent.
                    writeNode(node.Child, sb, (tab + "\t"));
                }
                if (node.Sibling != null)
                {
                    writeNode(node.Sibling, sb, tab);
                }
            }
        }
    }
}
