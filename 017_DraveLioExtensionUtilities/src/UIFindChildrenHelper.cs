using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace DraveLio.Extension.Utilities 
{
    public static class UIFindChildrenHelper
    {
        /// <summary>
        /// Depth-first search of the visual tree below reference; returns the first child whose
        /// runtime type equals childType exactly and, if childName is non-empty, whose Name
        /// matches. Returns null when reference is null or nothing matches.
        /// </summary>
        public static DependencyObject FindChild(DependencyObject reference, string childName, Type childType)
        {
            DependencyObject foundChild = null;
            if (reference != null)
            {
                int childrenCount = VisualTreeHelper.GetChildrenCount(reference);
                for (int i = 0; i < childrenCount; i++)
                {
                    // Only children of a different type are searched recursively, so a
                    // matching-type element with the wrong name is skipped along with its subtree.
                    var child = VisualTreeHelper.GetChild(reference, i);
                    // If the child is not of the request child type child
                    if (child.GetType() != childType)
                    {
                        // recursively drill down the tree
                        foundChild = FindChild(child, childName, childType);

                        // If the child is found, break so we do not overwrite the found child. 
                        if (foundChild != null) break;
                    }
                    else
                    {
                        // An empty or null childName means the first element of the exact type is
                        // accepted regardless of name.
                        if (!string.IsNullOrEmpty(childName))
                        {
                            var frameworkElement = child as System.Windows.FrameworkElement;

                            // If the child's name is set for search
                            if (frameworkElement != null && frameworkElement.Name == childName)
                            {
                                // if the child's name is of the request name
                                foundChild = child;
                                break;
                            }
                        }
                        else
                        {
                            // child element found.
                            foundChild = child;
                            break;
                        }
                    }
                }
            }

            return foundChild;
        }

        /// <summary>
        /// Content elements are not visuals, so VisualTreeHelper cannot be used for them; their
        /// parent comes from the content tree, then from the logical Parent.
        /// </summary>
        public static DependencyObject GetParentObject(DependencyObject child)
        {
            if (child == null)
            {
                return null;
            }
            //handle content elements separately
            ContentElement contentElement = child as ContentElement;
            if (contentElement != null)
            {
                DependencyObject parent = ContentOperations.GetParent(contentElement);
                if (parent != null)
                {
                    return parent;
                }
                FrameworkContentElement frameworkContentElement = contentElement as FrameworkContentElement;
                // A ContentElement that is not a FrameworkContentElement has no logical parent, so
                // the walk ends here.
                return frameworkContentElement == null ? null : frameworkContentElement.Parent;
            }
            //if it's not a ContentElement, rely on VisualTreeHelper
            return VisualTreeHelper.GetParent(child);
        }

        /// <summary>
        /// Walks up the tree from the parent of the passed in element. The element's Parent,
        /// and that Parent's Parent, and so on, are searched until an element of the specified
        /// type is found. If none is found, null is returned.
        /// </summary>
        /// <param name="child">Element where the navigation starts</param>
        /// <returns>The found item (of the passed in type), or null.</returns>
        public static T TryFindParent<T>(DependencyObject child) where T : DependencyObject
        {
            //get parent item
            var parentObject = GetParentObject(child);

            //we've reached the end of the tree
            if (parentObject == null) return null;

            //check if the parent matches the type we're looking for
            var parent = parentObject as T;
            // Match uses "as", so any subclass of T also stops the walk, unlike FindChild's
            // exact-type test.
            if (parent != null)
            {
                return parent;
            }
            else
            {
                //use recursion to proceed with next level
                return TryFindParent<T>(parentObject);
            }
            
        }

    }
}
