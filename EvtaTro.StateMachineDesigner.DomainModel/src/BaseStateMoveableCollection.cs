using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.Modeling;

namespace EvtaTro.StateMachineDesigner.DomainModel
{
    /// <summary>
    /// A collection that supports moving the related elements around and adhering to
    /// the underlying domain model support for ordering. 
    /// </summary>
    [CLSCompliant(true)]
    public sealed class BaseStateMoveableCollection : IMoveableCollection
    {

        // The model element containing the relationship.
        private ModelElement counterpartMember;
        /// <summary>
        /// Gets the owner of the relationship.
        /// </summary>
        /// <value>The counterpart.</value>
        public ModelElement Counterpart
        {
            get
            {
                return counterpartMember;
            }
        }

        // The role player belonging to the model element that is next 
        // to the related elements in a role with the opposite multiplicity.
        private MetaRoleInfo sourceRoleMember;
        /// <summary>
        /// Gets the source role of the relationship.
        /// </summary>
        /// <value>The source role.</value>
        public MetaRoleInfo SourceRole
        {
            get
            {
                return sourceRoleMember;
            }
        }

        // The role player containing the related elements.
        private MetaRoleInfo targetRoleMember;
        /// <summary>
        /// Gets the target role of the relationship.
        /// </summary>
        /// <value>The target role.</value>
        public MetaRoleInfo TargetRole
        {
            get
            {
                return targetRoleMember;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStateMoveableCollection"/> class.
        /// </summary>
        /// <param name="counterpart">The counterpart.</param>
        /// <param name="sourceMetaRoleGuid">The source  meta role GUID.</param>
        /// <param name="targetMetaRoleGuid">The target meta role GUID.</param>
        public BaseStateMoveableCollection(ModelElement counterpart, Guid sourceMetaRoleGuid, Guid targetMetaRoleGuid)
        {
            // Counterpart must not be null, since its partition is read at once; an unknown role
            // GUID is not rejected here and only shows up when a member first uses the role.
            counterpartMember = counterpart;
            sourceRoleMember = counterpart.Partition.MetaDataDirectory.FindMetaRole(sourceMetaRoleGuid);
            targetRoleMember = counterpart.Partition.MetaDataDirectory.FindMetaRole(targetMetaRoleGuid);
        }

        #region IEnumerable Members

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"></see> object that can be used to iterate through the collection.
        /// </returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole) as System.Collections.IEnumerable).GetEnumerator();
        }

        #endregion

        #region ICollection Members

        /// <summary>
        /// Copies the elements of the <see cref="T:System.Collections.ICollection"></see> to an <see cref="T:System.Array"></see>, starting at a particular <see cref="T:System.Array"></see> index.
        /// </summary>
        /// <param name="array">The one-dimensional <see cref="T:System.Array"></see> that is the destination of the elements copied from <see cref="T:System.Collections.ICollection"></see>. The <see cref="T:System.Array"></see> must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in <paramref name="array"></paramref> at which copying begins.</param>
        /// <exception cref="T:System.ArgumentNullException">
        /// <paramref name="array">array</paramref> is null.
        /// </exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// <paramref name="index">index</paramref> is less than zero.
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// <paramref name="array">array</paramref> is multidimensional.
        /// -or-
        /// <paramref name="index">index</paramref> is equal to or greater than the length of <paramref name="array">array</paramref>.
        /// -or-
        /// The number of elements in the source <see cref="T:System.Collections.ICollection"></see> is greater than the available space from <paramref name="index">index</paramref> to the end of the destination <paramref name="array">array</paramref>.
        /// -or-
        /// The type of the source <see cref="T:System.Collections.ICollection"></see> cannot be cast automatically to the type of the destination <paramref name="array">array</paramref>.
        /// </exception>
        void System.Collections.ICollection.CopyTo(Array array, int index)
        {
            (Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole) as System.Collections.ICollection).CopyTo(array, index);
        }

        /// <summary>
        /// Gets the number of elements contained in the <see cref="T:System.Collections.ICollection"></see>.
        /// </summary>
        /// <returns>The number of elements contained in the <see cref="T:System.Collections.ICollection"></see>.</returns>
        int System.Collections.ICollection.Count
        {
            get { return (Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole) as System.Collections.ICollection).Count; }
        }

        /// <summary>
        /// Gets a value indicating whether access to the <see cref="T:System.Collections.ICollection"></see> is synchronized (thread safe).
        /// </summary>
        /// <returns>
        /// true if access to the <see cref="T:System.Collections.ICollection"></see> is synchronized (thread safe); otherwise, false.
        /// </returns>
        bool System.Collections.ICollection.IsSynchronized
        {
            get { return (Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole) as System.Collections.ICollection).IsSynchronized; }
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the <see cref="T:System.Collections.ICollection"></see>.
        /// </summary>
        /// <returns>
        /// An object that can be used to synchronize access to the <see cref="T:System.Collections.ICollection"></see>.
        /// </returns>
        object System.Collections.ICollection.SyncRoot
        {
            get { return (Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole) as System.Collections.ICollection).SyncRoot; }
        }

        #endregion

        #region IList Members

        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Collections.IList"></see> has a fixed size.
        /// </summary>
        /// <returns>true if the <see cref="T:System.Collections.IList"></see> has a fixed size; otherwise, false.</returns>
        bool System.Collections.IList.IsFixedSize
        {
            get { return (Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole) as System.Collections.IList).IsFixedSize; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Collections.IList"></see> is read-only.
        /// </summary>
        /// <returns>true if the <see cref="T:System.Collections.IList"></see> is read-only; otherwise, false.</returns>
        bool System.Collections.IList.IsReadOnly
        {
            get { return (Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole) as System.Collections.IList).IsReadOnly; }
        }

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <returns>
        /// The element to get or set at the specified index.
        /// </returns>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// <paramref name="index">index</paramref> is not a valid index in the <see cref="T:System.Collections.IList"></see>.
        /// </exception>
        /// <exception cref="T:System.NotSupportedException">
        /// The property is set and the <see cref="T:System.Collections.IList"></see> is read-only.
        /// </exception>
        object System.Collections.IList.this[int index]
        {
            get
            {
                // Reading needs no type check because only BaseState values are let in by the
                // setter, Add and Insert of this class.
                return ((System.Collections.IList)Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole))[index];
            }
            set
            {
                // Only BaseState or a type derived from it may be stored; null and any other type
                // throw InvalidCastException rather than reaching the underlying list.
                if (value is BaseState || (value != null && value.GetType().IsSubclassOf(typeof(BaseState))))
                {
                    ((System.Collections.IList)Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole))[index] = value;
                }
                else
                {
                    throw new InvalidCastException();
                }
            }
        }

        /// <summary>
        /// Adds an item to the <see cref="T:System.Collections.IList"></see>.
        /// </summary>
        /// <param name="value">The object to add to the <see cref="T:System.Collections.IList"></see>.</param>
        /// <returns>
        /// The position into which the new element was inserted, or -1 to indicate that the item was not inserted into the collection,
        /// </returns>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="T:System.Collections.IList"></see> is read-only.
        /// -or-
        /// The <see cref="T:System.Collections.IList"></see> has a fixed size.
        /// </exception>
        int System.Collections.IList.Add(object value)
        {
            // Add applies the same BaseState-only rule as the indexer setter, so null throws
            // InvalidCastException instead of being added.
            if (value is BaseState || (value != null && value.GetType().IsSubclassOf(typeof(BaseState))))
            {
                return (Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole) as System.Collections.IList).Add(value);
            }
            else
            {
                throw new InvalidCastException();
            }
        }

        /// <summary>
        /// Removes all items from the <see cref="T:System.Collections.IList"></see>.
        /// </summary>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="T:System.Collections.IList"></see> is read-only.
        /// </exception>
        void System.Collections.IList.Clear()
        {
            (Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole) as System.Collections.IList).Clear();
        }

        /// <summary>
        /// Determines whether the <see cref="T:System.Collections.IList"></see> contains a specific value.
        /// </summary>
        /// <param name="value">The object to locate in the <see cref="T:System.Collections.IList"></see>.</param>
        /// <returns>
        /// True if the <see cref="T:System.Object"></see> is found in the <see cref="T:System.Collections.IList"></see>; otherwise, false.
        /// </returns>
        bool System.Collections.IList.Contains(object value)
        {
            // Contains throws for null or a non-BaseState value instead of returning false, so a
            // caller cannot use it to test arbitrary objects.
            if (value is BaseState || (value != null && value.GetType().IsSubclassOf(typeof(BaseState))))
            {
                return (Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole) as System.Collections.IList).Contains(value);
            }
            else
            {
                throw new InvalidCastException();
            }
        }

        /// <summary>
        /// Determines the index of a specific item in the <see cref="T:System.Collections.IList"></see>.
        /// </summary>
        /// <param name="value">The object to locate in the <see cref="T:System.Collections.IList"></see>.</param>
        /// <returns>
        /// The index of <paramref name="value">value</paramref> if found in the list; otherwise, -1.
        /// </returns>
        int System.Collections.IList.IndexOf(object value)
        {
            // IndexOf throws for null or a non-BaseState value instead of returning -1.
            if (value is BaseState || (value != null && value.GetType().IsSubclassOf(typeof(BaseState))))
            {
                return (Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole) as System.Collections.IList).IndexOf(value);
            }
            else
            {
                throw new InvalidCastException();
            }
        }

        /// <summary>
        /// Inserts an item to the <see cref="T:System.Collections.IList"></see> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="value">value</paramref> should be inserted.</param>
        /// <param name="value">The object to insert into the <see cref="T:System.Collections.IList"></see>.</param>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="T:System.Collections.IList"></see> is read-only.
        /// -or-
        /// The <see cref="T:System.Collections.IList"></see> has a fixed size.
        /// </exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// <paramref name="index">index</paramref> is not a valid index in the <see cref="T:System.Collections.IList"></see>.
        /// </exception>
        void System.Collections.IList.Insert(int index, object value)
        {
            // Insert checks the type before the index, so a wrong type fails with
            // InvalidCastException even when the index is also out of range.
            if (value is BaseState || (value != null && value.GetType().IsSubclassOf(typeof(BaseState))))
            {
                (Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole) as System.Collections.IList).Insert(index, value);
            }
            else
            {
                throw new InvalidCastException();
            }
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="T:System.Collections.IList"></see>.
        /// </summary>
        /// <param name="value">The object to remove from the <see cref="T:System.Collections.IList"></see>.</param>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="T:System.Collections.IList"></see> is read-only.
        /// -or-
        /// The <see cref="T:System.Collections.IList"></see> has a fixed size.
        /// </exception>
        void System.Collections.IList.Remove(object value)
        {
            // Remove throws for null or a non-BaseState value instead of ignoring it.
            if (value is BaseState || (value != null && value.GetType().IsSubclassOf(typeof(BaseState))))
            {
                (Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole) as System.Collections.IList).Remove(value);
            }
            else
            {
                throw new InvalidCastException();
            }
        }

        /// <summary>
        /// Removes the <see cref="T:System.Collections.IList"></see> item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="T:System.Collections.IList"></see> is read-only.
        /// -or-
        /// The <see cref="T:System.Collections.IList"></see> has a fixed size.
        /// </exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// <paramref name="index">index</paramref> is not a valid index in the <see cref="T:System.Collections.IList"></see>.
        /// </exception>
        void System.Collections.IList.RemoveAt(int index)
        {
            (Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole) as System.Collections.IList).RemoveAt(index);
        }

        #endregion

        #region IMoveableCollection Members

        /// <summary>
        /// Moves rolePlayer to newPosition.
        /// </summary>
        /// <param name="rolePlayer">The role player.</param>
        /// <param name="newPosition">The new position.</param>
        void IMoveableCollection.Move(ModelElement rolePlayer, int newPosition)
        {
            // Moving by element is limited to BaseState role players; the positional overload
            // below has no type check because it moves an element already in the list.
            if (rolePlayer is BaseState || (rolePlayer != null && rolePlayer.GetType().IsSubclassOf(typeof(BaseState))))
            {
                Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole).Move(rolePlayer, newPosition);
            }
            else
            {
                throw new InvalidCastException();
            }
        }

        /// <summary>
        /// Moves the role player at oldPosition to newPosition.
        /// </summary>
        /// <param name="oldPosition">The old position.</param>
        /// <param name="newPosition">The new position.</param>
        void IMoveableCollection.Move(int oldPosition, int newPosition)
        {
            Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole).Move(oldPosition, newPosition);
        }

        /// <summary>
        /// Replaces the role player at position by rolePlayer.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="rolePlayer">The role player.</param>
        void IMoveableCollection.ReplaceAt(int position, ModelElement rolePlayer)
        {
            // ReplaceAt takes only BaseState role players, so the list cannot come to hold another
            // kind of element through replacement.
            if (rolePlayer is BaseState || (rolePlayer != null && rolePlayer.GetType().IsSubclassOf(typeof(BaseState))))
            {
                Counterpart.GetMoveableRolePlayers(SourceRole, TargetRole).ReplaceAt(position, rolePlayer);
            }
            else
            {
                throw new InvalidCastException();
            }
        }

        #endregion

        /// <summary>
        /// Copies the elements of the <see cref="BaseStateMoveableCollection"/> to an <see cref="Array"/>, starting at a particular <see cref="Array"/> index.
        /// </summary>
        /// <param name="array">The one-dimensional <see cref="T:System.Array"></see> that is the destination of the elements copied from <see cref="BaseStateMoveableCollection"/>. The <see cref="T:System.Array"></see> must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in <paramref name="array">array</paramref> at which copying begins.</param>
        /// <exception cref="ArgumentNullException"><paramref name="array">array</paramref> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="index">index</paramref> is less than zero.</exception>
        /// <exception cref="ArgumentException"><paramref name="array">array</paramref> is multidimensional.
        /// -or-
        /// <paramref name="index">index</paramref> is equal to or greater than the length of <paramref name="array">array</paramref>.
        /// -or-
        /// The number of elements in the source <see cref="BaseStateMoveableCollection"/> is greater than the available space from <paramref name="index">index</paramref> to the end of the destination <paramref name="array">array</paramref>.
        /// -or-
        /// The type of the source <see cref="BaseStateMoveableCollection"/> cannot be cast automatically to the type of the destination <paramref name="array">array</paramref>.
        /// </exception>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public void CopyTo(BaseState[] array, int index)
        {
            ((System.Collections.ICollection)this).CopyTo(array, index);
        }

        /// <summary>
        /// Gets the number of elements contained in the <see cref="BaseStateMoveableCollection"/>.
        /// </summary>
        public int Count
        {
            // The typed Count and IsReadOnly go through the explicit interface members so that all
            // reads share one path to the underlying role players.
            [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
            get
            {
                return ((System.Collections.ICollection)this).Count;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Collections.IList"></see> is read-only.
        /// </summary>
        /// <returns>true if the <see cref="T:System.Collections.IList"></see> is read-only; otherwise, false.</returns>
        public bool IsReadOnly
        {
            [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
            get
            {
                return ((System.Collections.IList)this).IsReadOnly;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="BaseState"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <returns>
        /// The element to get or set at the specified index.
        /// </returns>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// <paramref name="index">index</paramref> is not a valid index in the <see cref="T:System.Collections.IList"></see>.
        /// </exception>
        /// <exception cref="T:System.NotSupportedException">
        /// The property is set and the <see cref="T:System.Collections.IList"></see> is read-only.
        /// </exception>
        public BaseState this[int index]
        {
            get
            {
                // The cast to BaseState holds because every way of adding to this collection
                // rejects values that are not BaseState.
                return (BaseState)((System.Collections.IList)this)[index];
            }
            set
            {
                ((System.Collections.IList)this)[index] = value;
            }
        }

        /// <summary>
        /// Adds a <see cref="BaseState"/> to the <see cref="BaseStateMoveableCollection"/>.
        /// </summary>
        /// <param name="value">The object to add to the <see cref="BaseStateMoveableCollection"/>.</param>
        /// <returns>
        /// The position into which the new element was inserted, or -1 to indicate that the item was not inserted into the collection,
        /// </returns>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="BaseStateMoveableCollection"/> is read-only.
        /// -or-
        /// The <see cref="BaseStateMoveableCollection"/> has a fixed size.
        /// </exception>
        public int Add(BaseState value)
        {
            // A null value reaches the interface Add and fails there with InvalidCastException.
            return ((System.Collections.IList)this).Add(value);
        }

        /// <summary>
        /// Removes all <see cref="BaseState"/> items from the <see cref="BaseStateMoveableCollection"/>.
        /// </summary>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="BaseStateMoveableCollection"/> is read-only.
        /// </exception>
        public void Clear()
        {
            ((System.Collections.IList)this).Clear();
        }

        /// <summary>
        /// Determines whether the <see cref="BaseStateMoveableCollection"/> contains a specific value.
        /// </summary>
        /// <param name="value">The object to locate in the <see cref="BaseStateMoveableCollection"/>.</param>
        /// <returns>
        /// True if the <see cref="T:System.Object"></see> is found in the <see cref="BaseStateMoveableCollection"/>; otherwise, false.
        /// </returns>
        public bool Contains(BaseState value)
        {
            return ((System.Collections.IList)this).Contains(value);
        }

        /// <summary>
        /// Determines the index of a specific item in the <see cref="BaseStateMoveableCollection"/>.
        /// </summary>
        /// <param name="value">The object to locate in the <see cref="BaseStateMoveableCollection"/>.</param>
        /// <returns>
        /// The index of <paramref name="value">value</paramref> if found in the list; otherwise, -1.
        /// </returns>
        public int IndexOf(BaseState value)
        {
            return ((System.Collections.IList)this).IndexOf(value);
        }

        /// <summary>
        /// Inserts an item into the <see cref="BaseStateMoveableCollection"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="value">value</paramref> should be inserted.</param>
        /// <param name="value">The object to insert into the <see cref="BaseStateMoveableCollection"/>.</param>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="BaseStateMoveableCollection"/> is read-only.
        /// -or-
        /// The <see cref="BaseStateMoveableCollection"/> has a fixed size.
        /// </exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// <paramref name="index">index</paramref> is not a valid index in the <see cref="BaseStateMoveableCollection"/>.
        /// </exception>
        public void Insert(int index, BaseState value)
        {
            ((System.Collections.IList)this).Insert(index, value);
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="BaseStateMoveableCollection"/>.
        /// </summary>
        /// <param name="value">The object to remove from the <see cref="BaseStateMoveableCollection"/>.</param>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="BaseStateMoveableCollection"/> is read-only.
        /// -or-
        /// The <see cref="BaseStateMoveableCollection"/> has a fixed size.
        /// </exception>
        public void Remove(BaseState value)
        {
            ((System.Collections.IList)this).Remove(value);
        }

        /// <summary>
        /// Removes the <see cref="BaseStateMoveableCollection"/> item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="BaseStateMoveableCollection"/> is read-only.
        /// -or-
        /// The <see cref="BaseStateMoveableCollection"/> has a fixed size.
        /// </exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// <paramref name="index">index</paramref> is not a valid index in the <see cref="BaseStateMoveableCollection"/>.
        /// </exception>
        public void RemoveAt(int index)
        {
            ((System.Collections.IList)this).RemoveAt(index);
        }

        /// <summary>
        /// Moves rolePlayer to newPosition.
        /// </summary>
        /// <param name="rolePlayer">The role player.</param>
        /// <param name="newPosition">The new position.</param>
        public void Move(BaseState rolePlayer, int newPosition)
        {
            ((IMoveableCollection)this).Move(rolePlayer, newPosition);
        }

        /// <summary>
        /// Moves the role player at oldPosition to newPosition.
        /// </summary>
        /// <param name="oldPosition">The old position.</param>
        /// <param name="newPosition">The new position.</param>
        public void Move(int oldPosition, int newPosition)
        {
            ((IMoveableCollection)this).Move(oldPosition, newPosition);
        }

        /// <summary>
        /// Replaces the role player at position by rolePlayer.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="rolePlayer">The role player.</param>
        public void ReplaceAt(int position, BaseState rolePlayer)
        {
            ((IMoveableCollection)this).ReplaceAt(position, rolePlayer);
        }

    }
}
