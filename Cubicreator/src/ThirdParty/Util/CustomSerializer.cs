/*
 * Turns an object into a flat binary file and reads it back, walking the object's fields with
 * reflection. SerializeItem.SetObject builds a tree with one node per non-null field, each named
 * by its colon-joined path from the root. CreateDataElement encodes every node as a record of type
 * name, path name, size and raw bytes, and WriteAllNode appends a total-size word followed by all
 * records in pre-order. CustomSerializer fixes the order of these steps: on save it writes the
 * signature, then builds, encodes and appends the tree; on load it checks the signature, builds a
 * fresh tree from the target's current shape, matches the file's records to nodes by path name and
 * sets the restored values back through reflection. The file holds an 8-byte signature, a 4-byte
 * map size and then the records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using OpenTK;

namespace Cubicreator.ThirdParty.Util
{
    /// <summary>
    /// A node of the field tree. A class-typed value becomes an inner node with m_Childs and no
    /// value of its own. A value type, enum, string or array of System element types becomes a leaf
    /// that carries m_Value and m_nSize. Nodes are linked both ways, m_Parent upward and m_Childs
    /// downward, and GetRootNode and SearchAllNode depend on both links.
    /// </summary>
    [Serializable]
    public class SerializeItem
    {
        /// <summary>
        /// Runtime type of the value, set by SetObject. Its FullName is written into each record,
        /// and it chooses the branch in GetObjectData and AssignValueFromByteArray. It stays null
        /// when SetObject refuses the value.
        /// </summary>
        public Type m_Type;
        /// <summary>
        /// Leaf value, boxed for value types. Inner class nodes leave it null, so GetObjectData
        /// finds no branch for them and they produce header-only records.
        /// </summary>
        public object m_Value;
        /// <summary>
        /// Full path name, e.g. "Scene:m_camera:m_fov". Restore looks nodes up by this exact
        /// string, so it is the key that links a record in the file to a node in the tree.
        /// </summary>
        public string m_strName=string.Empty;
        /// <summary>
        /// Byte count of the record's data part. It is Marshal.SizeOf for plain value types, the
        /// ASCII byte count for enums and strings, element size times length for System arrays, and
        /// 0 for inner class nodes.
        /// </summary>
        public uint m_nSize;
        /// <summary>
        /// Enclosing node, null only at the root. SetObject appends the node to this parent's
        /// m_Childs, so the parent's list must already exist when a child is set.
        /// </summary>
        public SerializeItem m_Parent;
        /// <summary>
        /// Children in field order. The list is created only for class-typed values, so it is null
        /// on leaves, and every walker checks for that.
        /// </summary>
        public List<SerializeItem> m_Childs;
        /// <summary>
        /// This node's own encoded record, built by CreateDataElement. GetCurrentMapSize and
        /// WriteCurrentElement both read it, so it must be built for the whole tree before either
        /// of them runs.
        /// </summary>
        public byte[] m_arbtMapElement;

        /// <summary>
        /// The object this node was split into fields from. It is set only on class nodes and
        /// compared by reference in IsOwnedByAncestor. NonSerialized keeps it out of .NET
        /// serialization of the tree.
        /// </summary>
        [NonSerialized]
        private object m_Source;

        /// <summary>
        /// Walks from this node up to the root and reports whether any node on that path was built
        /// from the same instance. SetObject skips such fields, so a child that points back at its
        /// owner does not recurse forever. Only ancestors are checked, so an object reached through
        /// two separate branches is written once per branch. A boxed value type is a new object and
        /// never matches by reference.
        /// </summary>
        private bool IsOwnedByAncestor(object value)
        {
            for (SerializeItem node = this; null != node; node = node.m_Parent)
            {
                if (ReferenceEquals(node.m_Source, value))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Leaves every field at its default. The tree is filled by SetObject, and a caller that
        /// sets m_Parent and m_strName first gets a child node.
        /// </summary>
        public SerializeItem()
        {
           
        }

        /// <summary>
        /// Fills this node from obj and, for class values, recursively builds one child per usable
        /// field. The node is appended to m_Parent.m_Childs only at the very end, after its own
        /// subtree is complete. A refused value returns early and leaves no node behind. An
        /// exception anywhere in the body is printed and likewise leaves the node unattached.
        /// </summary>
        public void SetObject<T>(T obj)
        {
            try
            {
                // Null, a UserControl, a Windows Forms Timer or a delegate stops here before
                // m_Type is set. The node then keeps m_Type null and is never attached.
                if (false == IsSerializable(obj))
                {
                    return;
                }

                m_Type = obj.GetType();
               

                // Normally only the root arrives without a name, and it takes the bare type name,
                // e.g. "Scene". The loop below names each child before calling this method, so the
                // parent-prefix branch runs only when a caller sets m_Parent but leaves the name
                // empty.
                if (string.IsNullOrEmpty(m_strName))
                {
                    if (null != m_Parent)
                    {
                        m_strName = m_Parent.m_strName + ":" + obj.GetType().Name;
                    }
                    else
                    {
                        m_strName = obj.GetType().Name;
                    }
                }

                // Plain structs and primitives become leaves here. Enums are excluded so that they
                // take the text branch below. An array type is never a value type, so the third
                // test does not change the outcome.
                if ((obj.GetType().IsValueType == true) && (obj.GetType().IsEnum == false) && (obj.GetType().IsArray == false))
                {
                    m_Value = obj;
                    // Marshal.SizeOf gives the unmanaged size, not the managed one. It is 4 for
                    // bool and 1 for char, which is what GetObjectData later writes, 64 for a
                    // Matrix4 of sixteen floats and 8 for a Point.
                    m_nSize = (uint)(Marshal.SizeOf(obj));
                }
                else
                {
                    // Classes other than string, and arrays of non-"System" element types, are broken
                    // into their fields. Arrays whose element type name contains "System" go to the
                    // raw-array branch below.
                    if ((obj.GetType().IsClass == true) && false == IsSystemTypeArray(m_Type) && (obj.GetType() != typeof(string)))
                    {

                        // m_Source is set before the fields are read, so IsOwnedByAncestor also
                        // catches a field that points straight back at this object.
                        m_Childs = new List<SerializeItem>();
                        m_Source = obj;
                        SerializeItem item;
                        // Public and non-public instance fields of the runtime type, in the order
                        // reflection returns them. That order becomes the order of m_Childs and of
                        // the records in the file. Restore matches records by name, so it does not
                        // rely on this order.
                        foreach (FieldInfo info in obj.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public))
                        {
                            // Null fields are skipped, so no record is written for them. On load
                            // they keep whatever value the target object already has. Fields that
                            // point back to an enclosing object are skipped the same way.
                            object fieldValue = info.GetValue(obj);
                            if ((fieldValue == null) || IsOwnedByAncestor(fieldValue))
                            {
                                continue;
                            }

                            // Each child gets its parent link and full path name before SetObject
                            // runs. The recursion therefore appends it to this node's list, and
                            // the name check at the top leaves the name alone. Example: field
                            // m_fov under a node named "Scene:m_camera" becomes
                            // "Scene:m_camera:m_fov".
                            item = new SerializeItem();
                            item.m_Parent = this;
                            if (null != item.m_Parent)
                            {
                                item.m_strName = item.m_Parent.m_strName + ":" + info.Name;
                            }
                            else
                            {
                                item.m_strName = info.Name;
                            }

                            item.SetObject(fieldValue);
                        }

                    }
                    else
                    {
                        // An enum is stored as its name text, e.g. a value named Red gives 3
                        // bytes. A string is stored as its ASCII bytes, where Encoding.ASCII turns
                        // a non-ASCII character into '?'.
                        if ((obj.GetType().IsEnum == true) || (obj.GetType() == typeof(string)))
                        {
                            m_Value = obj;
                            m_nSize = (uint)Encoding.ASCII.GetBytes(m_Value.ToString()).Length;
                        }
                        else
                        {
                            // Arrays of System element types such as float[] or int[] keep the
                            // array itself. The size is element size times length, e.g. a float[3]
                            // gives 4 * 3 = 12 bytes.
                            if (true == IsSystemTypeArray(m_Type))
                            {
                                m_Value = obj;
                                m_nSize = (uint)(Marshal.SizeOf(m_Type.GetElementType()) * (obj as System.Array).Length);
                            }
                        }
                    }
                }

                // Attaching last means a parent lists a child only once the child's whole subtree
                // exists.
                if (null != m_Parent)
                {
                    m_Parent.m_Childs.Add(this);
                }

            }
            catch(Exception excp)
            {
                System.Console.WriteLine(excp.Message);
            }
        }

        /// <summary>
        /// Treats a type as a raw array when it has an element type whose full name contains the
        /// text "System". Because this is a substring test on the name, float[] (System.Single) and
        /// byte[] qualify, while an array of a type from another namespace does not. A non-array
        /// type has no element type and returns false.
        /// </summary>
        public bool IsSystemTypeArray(Type type)
        {
            if (null == type.GetElementType())
            {
                return false;
            }

            if (true == type.GetElementType().FullName.Contains("System"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Decides whether a value may enter the tree. With bAllowNull false a null value is
        /// refused; with it true, as SearchNode passes, null is accepted. UserControl instances and
        /// Windows Forms timers are refused, and so are delegates.
        /// </summary>
        private bool IsSerializable(object obj, bool bAllowNull = false)
        {
            if ((false == bAllowNull) && (null == obj))
            {
                return false;
            }

            if (null != obj)
            {
                if (true == (obj is UserControl))
                {
                    return false;
                }

                if (true == (obj is Timer))
                {
                    return false;
                }
                
                // Every delegate type declared in C# has MulticastDelegate as its direct base
                // type, so this test catches delegate instances such as event handler values.
                if (obj.GetType().BaseType == typeof(MulticastDelegate))
                {
                    return false;
                }
               
                
            }

            return true;
        }

        /// <summary>
        /// Encodes this node as one record, then does the same for every descendant, each storing
        /// its bytes in its own m_arbtMapElement. A record is a ushort length plus the ASCII type
        /// full name, a ushort length plus the ASCII path name, a uint size, then the data. The
        /// numbers are in the machine's byte order through BitConverter. Example: type
        /// "System.Int32" (12 chars) takes 14 bytes, name "Scene:m_n" (9 chars) takes 11, the size
        /// word 4 and the data 4, for 33 bytes in all.
        /// </summary>
        public void CreateDataElement()
        {
            byte[] arbtValueType = new byte[(m_Type.FullName.Length + 2)];
            BitConverter.GetBytes((ushort)(m_Type.FullName.Length)).CopyTo(arbtValueType, 0);
            Encoding.ASCII.GetBytes(m_Type.FullName).CopyTo(arbtValueType, 2);

            byte[] arbtValueName = new byte[(m_strName.Length + 2)];
            BitConverter.GetBytes((ushort)(m_strName.Length)).CopyTo(arbtValueName, 0);
            Encoding.ASCII.GetBytes(m_strName).CopyTo(arbtValueName, 2);

            byte[] arbtSize = BitConverter.GetBytes(m_nSize);
            byte[] arbtData = new byte[m_nSize];
            // GetObjectData chooses the bytes by m_Type and returns null for any type it has no
            // branch for. That covers inner class nodes and structs other than Matrix4, Point and
            // IntPtr.
            arbtData = GetObjectData();

            // A type not handled by GetObjectData gives null data. In that case only the header is
            // written, and the size field is set to 0 so that it matches the missing data.
            if (null == arbtData && m_nSize!=0)
            {                
                Console.WriteLine("CreateDataElement->value type item is null  :" + m_Type.FullName);
                arbtSize = BitConverter.GetBytes((uint)0);
            }

            // This check only prints a notice; it neither stops nor changes the record that
            // follows.
            if ((null != arbtData) && (arbtData.Length != m_nSize))
            {
                Console.WriteLine("CreateDataElement->item Size defferent : " + m_Type.FullName);
            }

            // nLength is 0 when there is no data, and the record is then just the header. For an
            // inner class node both the size field and the data part are empty.
            int nLength = (null != arbtData) ? (arbtData.Length) : (0);
            // Offsets follow from the pieces: the type block at 0, the name block right after it,
            // the size word after both, and the data last.
            m_arbtMapElement = new byte[(arbtValueType.Length + arbtValueName.Length + arbtSize.Length + nLength)];
            
            Array.Copy(arbtValueType, 0, m_arbtMapElement, 0, arbtValueType.Length);
            Array.Copy(arbtValueName, 0, m_arbtMapElement, arbtValueType.Length, arbtValueName.Length);
            Array.Copy(arbtSize, 0, m_arbtMapElement, (arbtValueType.Length + arbtValueName.Length), arbtSize.Length);
            
            if (0 != nLength)
            {
                Array.Copy(arbtData, 0, m_arbtMapElement, (arbtValueType.Length + arbtValueName.Length + arbtSize.Length), arbtData.Length);
            }
            
            // Children are encoded after this node. This order does not affect the file layout,
            // because WriteCurrentElement walks the tree on its own.
            if (null != m_Childs)
            {
                foreach (SerializeItem child in m_Childs)
                {
                    child.CreateDataElement();
                }
            }
        }

        /// <summary>
        /// Appends the whole tree to an existing file: first a uint holding the total length of all
        /// records, then the records in pre-order. The file must already exist because it is opened
        /// with FileMode.Open. SaveObjectToFile creates it with the signature first, so the map
        /// size lands at offset 8. CreateDataElement must have run, because both the size sum and
        /// the write read m_arbtMapElement. Any I/O error is printed and returns false.
        /// </summary>
        public bool WriteAllNode(string strFilePath)
        {
            FileStream fs = null;
            try
            {
                // FileShare.None keeps other handles out during the write. Seeking to the end
                // places the map size right after whatever the file already holds.
                fs = new FileStream(strFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                fs.Seek(0, SeekOrigin.End);

                // Sum over this node and every descendant, e.g. records of 40, 33 and 33 bytes
                // give 106. LoadSerializeData later reads exactly this many bytes back.
                uint nMapSize = GetAllMapSize();

                byte[] arbtMapSize = BitConverter.GetBytes(nMapSize);
                fs.Write(arbtMapSize, 0, arbtMapSize.Length);

                WriteCurrentElement(ref fs);

                fs.Close();
            }
            catch (Exception excp)
            {
                // Closing here releases the exclusive handle, so a later open of the same file can
                // succeed.
                if (null != fs)
                {
                    fs.Close();
                }
                System.Console.WriteLine(excp.Message);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Starts the total at zero and lets GetCurrentMapSize add each record length through the
        /// ref argument.
        /// </summary>
        private uint GetAllMapSize()
        {
            uint nMapSize = 0;
            GetCurrentMapSize(ref nMapSize);

            return nMapSize;
        }
        /// <summary>
        /// Adds this node's record length, then recurses into each child. It therefore visits
        /// exactly the nodes that WriteCurrentElement writes, and the total matches the bytes
        /// appended.
        /// </summary>
        private void GetCurrentMapSize(ref uint mapSize)
        {
            mapSize += (uint)(m_arbtMapElement.Length);

            if (null != m_Childs)
            {
                foreach (SerializeItem child in m_Childs)
                {
                    child.GetCurrentMapSize(ref mapSize);
                }
            }
        }
        /// <summary>
        /// Follows m_Parent links to the node that has no parent. RestoreCurrentNode uses it so
        /// that every lookup searches the whole tree, whichever node is doing the reading.
        /// </summary>
        public SerializeItem GetRootNode()
        {
            SerializeItem node = this;
            while (null != node.m_Parent)
            {
                node = node.m_Parent;
            }

            return node;
        }

        /// <summary>
        /// Reads records from arbtData starting at nIndex and stores each value in the node with
        /// the same path name, found by searching from the root. nIndex is passed by ref to every
        /// call, so all calls move one shared cursor. Each call loops until the buffer is used up,
        /// so the first recursive call into a child already reads every remaining record, and later
        /// child calls return at once. Records are therefore matched by name, not by position.
        /// </summary>
        private void RestoreCurrentNode(ref byte[] arbtData, ref int nIndex)
        {
            try
            {
                ushort nLength = 0;
                string strValueType = string.Empty;
                string strValueName = string.Empty;
                uint nSize = 0;

                while (nIndex < arbtData.Length)
                {
                    // Each length-prefixed block is read, then skipped. Example: a type length of
                    // 12 puts the text at nIndex + 2 through nIndex + 13 and moves the cursor 14
                    // bytes.
                    nLength = BitConverter.ToUInt16(arbtData, nIndex);
                    strValueType = Encoding.ASCII.GetString(arbtData, nIndex + 2, nLength);
                    Type type = System.Type.GetType(strValueType);

                    nIndex += (2 + nLength);

                    // The path name follows in the same length-prefixed form. This string is the
                    // key for the node lookup.
                    nLength = BitConverter.ToUInt16(arbtData, nIndex);
                    strValueName = Encoding.ASCII.GetString(arbtData, nIndex + 2, nLength);
                    

                    nIndex += (2 + nLength);

                    // Data size word. After it the cursor points at the first data byte.
                    nSize = BitConverter.ToUInt32(arbtData, nIndex);

                    nIndex += 4;

                    // A size larger than the bytes left means the record is cut off. Reading stops
                    // rather than running past the buffer, and values read so far keep their new
                    // values.
                    if (nSize > (uint)(arbtData.Length - nIndex))
                    {
                        break;
                    }

                    // The tree was built from the target object, so a record whose path no longer
                    // exists there finds no node and is skipped by its size. A field with no
                    // record keeps the value SetObject read from the target.
                    SerializeItem item = SearchAllNode(GetRootNode(), strValueName);
                    if (null != item)
                    {
                        item.m_strName = strValueName;
                        item.m_nSize = nSize;

                        // Value types, enums included, take the first branch. System arrays start
                        // as a byte buffer of the record size, which the decoder replaces for the
                        // array types it handles. Strings and inner class nodes match neither
                        // test, so their data is only skipped.
                        if (item.m_Type.IsValueType == true)
                        {
                            // Activator.CreateInstance gives the zero value of the type, e.g. 0 or
                            // an enum's zero value. That value stays if decoding throws.
                            item.m_Value = Activator.CreateInstance(item.m_Type);
                            AssignValueFromByteArray(item.m_Type, ref arbtData, ref item.m_Value, ref nIndex, nSize);
                        }
                        else if (true == IsSystemTypeArray(item.m_Type))
                        {
                            item.m_Value = new byte[item.m_nSize];
                            AssignValueFromByteArray(item.m_Type, ref arbtData, ref item.m_Value, ref nIndex, nSize);
                        }
                    }
                    // The decoder copies bytes but does not move the cursor, so the data is
                    // stepped over here whether or not a node was found.
                    nIndex += (int)(nSize);

                    // Only a found inner node leads to recursion. It continues on the shared
                    // cursor and runs on to the end of the buffer.
                    if ((null != item) && (null != item.m_Childs))
                    {
                        foreach (SerializeItem child in item.m_Childs)
                        {
                            child.RestoreCurrentNode(ref arbtData, ref nIndex);
                        }
                    }
                }
            }

            catch(Exception excp)
            {
                // A decode or bounds error is printed and ends the restore at that point. Values
                // set before it stay in the tree.
                System.Console.WriteLine(excp.Message);
            }

        }
        /// <summary>
        /// Entry point for restore. A null buffer is ignored; otherwise reading starts at nIndex,
        /// normally 0, and on return nIndex shows how far the reading got.
        /// </summary>
        public void RestoreAllNode(ref byte[] arbtData, ref int nIndex)
        {
            if( null == arbtData )
            {
                return;
            }
            RestoreCurrentNode(ref arbtData, ref nIndex);
        }

        /// <summary>
        /// Writes this node's record, then each child's subtree, so records land in pre-order: a
        /// node, its first child's whole subtree, then the next child. Seeking to the end before
        /// each write makes every record an append, whatever the stream position was. A false
        /// result from a child is not passed up.
        /// </summary>
        public bool WriteCurrentElement(ref FileStream fs)
        {
            if (null == fs)
            {
                return false;
            }
            try
            {
                fs.Seek(0, SeekOrigin.End);
                fs.Write(m_arbtMapElement, 0, m_arbtMapElement.Length);

                if (null != m_Childs)
                {
                    foreach (SerializeItem child in m_Childs)
                    {
                        child.WriteCurrentElement(ref fs);
                    }
                }
            }
            catch (Exception excp)
            {
                System.Console.WriteLine(excp.Message);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Opens an existing file and appends all records through WriteCurrentNode, without the
        /// leading map-size word that WriteAllNode writes. The FileStream is created before the try
        /// block, so a missing or locked file throws to the caller instead of returning false.
        /// </summary>
        public bool WriteAllNodeValue(string strFilePath)
        {

            FileStream fs = new FileStream(strFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);

            try
            {

                WriteCurrentNode(ref fs);

                fs.Close();
            }

            catch (Exception excp)
            {
                if (null != fs)
                {
                    fs.Close();
                }
                System.Console.WriteLine(excp.Message);
                return false;
            }

            return true;

        }

        /// <summary>
        /// Uses the same pre-order append as WriteCurrentElement. GetObjectData runs first, but the
        /// bytes written are the record already built by CreateDataElement, so that method must
        /// have run on the tree.
        /// </summary>
        private bool WriteCurrentNode(ref FileStream fs)
        {
            if (null == fs)
            {
                return false;
            }
            try
            {
                fs.Seek(0, SeekOrigin.End);

                byte[] arbtValue = GetObjectData();

                fs.Write(m_arbtMapElement, 0, m_arbtMapElement.Length);

                if (null != m_Childs)
                {
                    foreach (SerializeItem child in m_Childs)
                    {
                        child.WriteCurrentNode(ref fs);
                    }
                }
            }
            catch (Exception excp)
            {
                System.Console.WriteLine(excp.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads m_nSize bytes from the current stream position into a local buffer, which moves
        /// the stream forward by that amount. A node with no type, such as one SetObject refused,
        /// and a zero-size node read nothing.
        /// </summary>
        private void LoadRawDataFromFileStream(ref FileStream fs)
        {
            try
            {
                if (null == m_Type)
                {
                    return;
                }

                if (0 == m_nSize)
                {
                    return;
                }

                byte[] arbData = new byte[m_nSize];
                fs.Read(arbData, 0, (int)(m_nSize));


            }
            catch (Exception excp)
            {
                System.Console.WriteLine(excp.Message);
            }
        }

        /// <summary>
        /// Decodes nLength bytes at nIndex into obj by type, using the layout GetObjectData writes.
        /// Each pair of tests such as bool and Boolean names one type, so it is a single test. For
        /// a type with no branch, obj is left as the caller passed it.
        /// </summary>
        private void AssignValueFromByteArray(Type type, ref byte[] dataOrigin, ref object obj, ref int nIndex, uint nLength)
        {
            try
            {
                // Copying throws if fewer than nLength bytes remain after nIndex.
                // RestoreCurrentNode checks this before calling, and the catch below prints any
                // such error.
                byte[] data = new byte[nLength];
                Array.Copy(dataOrigin, nIndex, data, 0, nLength);

                if (true == type.IsEnum)
                {
                    // Enum data is the value's name text, e.g. "Red", so parsing rebuilds the
                    // value from its name. A name missing from the enum makes Enum.Parse throw,
                    // and the catch prints it, leaving the caller's default instance.
                    obj = Enum.Parse(type, Encoding.ASCII.GetString(data));
                    return;
                }

                if ((type == typeof(bool)) || (type == typeof(Boolean)))
                {
                    // Any non-zero first byte reads as true. The remaining bytes of the 4-byte
                    // bool record are ignored.
                    obj = (data[0] == 0) ? (false) : (true);
                }
                else
                {
                    if ((type == typeof(byte)) || (type == typeof(Byte)))
                    {
                        obj = data[0];
                    }
                    else
                    {
                        if ((type == typeof(char)) || (type == typeof(Char)))
                        {
                            // One byte becomes one char, so only codes 0 to 255 come back.
                            obj = Convert.ToChar(data[0]);
                        }
                        else
                        {
                            if (type == typeof(double))
                            {
                                obj = BitConverter.ToDouble(data, 0);
                            }
                            else
                            {
                                if ((type == typeof(float)) || (type == typeof(Single)))
                                {
                                    obj = BitConverter.ToSingle(data, 0);
                                }
                                else
                                {
                                    if ((type == typeof(int)) || (type == typeof(Int32)))
                                    {
                                        obj = BitConverter.ToInt32(data, 0);
                                    }
                                    else
                                    {
                                        if (type == typeof(long))
                                        {
                                            obj = BitConverter.ToInt64(data, 0);
                                        }
                                        else
                                        {
                                            if ((type == typeof(short)) || (type == typeof(Int16)))
                                            {
                                                obj = BitConverter.ToInt16(data, 0);
                                            }
                                            else
                                            {
                                                if ((type == typeof(uint)) || (type == typeof(UInt32)))
                                                {
                                                    obj = BitConverter.ToUInt32(data, 0);
                                                }
                                                else
                                                {
                                                    if (type == typeof(ulong))
                                                    {
                                                        obj = BitConverter.ToUInt64(data, 0);
                                                    }
                                                    else
                                                    {
                                                        if ((type == typeof(ushort)) || (type == typeof(UInt16)))
                                                        {
                                                            obj = BitConverter.ToUInt16(data, 0);
                                                        }
                                                        else
                                                        {
                                                            if ((type == typeof(string)) || (type == typeof(String)))
                                                            {
                                                                obj = BitConverter.ToString(data, 0);
                                                            }
                                                            else
                                                            {
                                                                if ((type == typeof(float[])) || (type == typeof(Single[])))
                                                                {
                                                                    // Element count is the byte length divided by the
                                                                    // element size, e.g. 12 bytes give a float[3].
                                                                    // Integer division drops any trailing partial
                                                                    // element.
                                                                    obj = new float[(data.Length / 4)];
                                                                    for (int i = 0; i < (data.Length / 4); i++)
                                                                    {
                                                                        (obj as float[])[i] = BitConverter.ToSingle(data, (i * 4));
                                                                    }

                                                                }
                                                                else
                                                                {
                                                                    // The bytes are copied into a new array of the same
                                                                    // length, so the result does not share the scratch
                                                                    // buffer.
                                                                    if ((type == typeof(byte[])) || (type == typeof(Byte[])))
                                                                    {
                                                                        obj = new Byte[data.Length];
                                                                        Array.Copy(data, (obj as Byte[]), data.Length);
                                                                    }
                                                                    else
                                                                    {
                                                                        if ((type == typeof(int[])) || (type == typeof(Int32[])))
                                                                        {
                                                                            // Same scheme as float[] with 4-byte ints, e.g. 8
                                                                            // bytes give two values.
                                                                            obj = new int[(data.Length / 4)];
                                                                            for (int i = 0; i < (data.Length / 4); i++)
                                                                            {
                                                                                (obj as int[])[i] = BitConverter.ToInt32(data, (i * 4));
                                                                            }

                                                                        }
                                                                        else
                                                                        {
                                                                            if ((type == typeof(ushort[])) || (type == typeof(UInt16[])))
                                                                            {
                                                                                // Two bytes per element, so 6 bytes give a
                                                                                // ushort[3].
                                                                                obj = new ushort[(data.Length / 2)];
                                                                                for (int i = 0; i < (data.Length / 2); i++)
                                                                                {
                                                                                    (obj as ushort[])[i] = BitConverter.ToUInt16(data, (i * 2));
                                                                                }

                                                                            }
                                                                            else
                                                                            {
                                                                                if (type == typeof(OpenTK.Matrix4))
                                                                                {
                                                                                    obj = default(Matrix4);


                                                                                    // Floats are read in the order GetObjectData writes
                                                                                    // them, row by row from M11 to M44, into a 16-slot
                                                                                    // buffer. With fewer than 64 bytes the remaining
                                                                                    // slots stay 0.
                                                                                    float[] arfValue = new float[16];
                                                                                    for (int i = 0; i < (data.Length / 4); i++)
                                                                                    {
                                                                                        arfValue[i] = BitConverter.ToSingle(data, (i * 4));
                                                                                    }

                                                                                    obj = new Matrix4(arfValue[0], arfValue[1], arfValue[2], arfValue[3],
                                                                                                        arfValue[4], arfValue[5], arfValue[6], arfValue[7],
                                                                                                        arfValue[8], arfValue[9], arfValue[10], arfValue[11],
                                                                                                        arfValue[12], arfValue[13], arfValue[14], arfValue[15]);
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (type == typeof(System.Drawing.Point))
                                                                                    {
                                                                                        obj = new System.Drawing.Point(0, 0);
                                                                                        System.Drawing.Point pointValue = new System.Drawing.Point();

                                                                                        // X is the first 4 bytes and Y the next 4, matching
                                                                                        // the 8-byte Point record.
                                                                                        pointValue.X = BitConverter.ToInt32(data, 0);
                                                                                        pointValue.Y = BitConverter.ToInt32(data, 4);
                                                                                        obj = pointValue;

                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (true == (type.Equals(typeof(System.IntPtr))))
                                                                                        {
                                                                                            obj = System.IntPtr.Zero;
                                                                                            // The pointer is stored as 8 bytes whatever the
                                                                                            // process width, so it is read back as an Int64.
                                                                                            IntPtr test = new IntPtr(BitConverter.ToInt64(data, 0));
                                                                                            obj = test;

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
            catch (Exception excp)
            {
                System.Console.WriteLine(excp.Message);
            }

        }

        /// <summary>
        /// Reads raw data first for this node, then for each direct child in turn, from the same
        /// stream; grandchildren are not visited. Returns false for a null stream or a thrown
        /// error.
        /// </summary>
        public bool LoadAllRawDataFromFileStream(ref FileStream fs)
        {

            if (null == fs)
            {
                return false;
            }

            try
            {
                LoadRawDataFromFileStream(ref fs);

                if (null != m_Childs)
                {
                    foreach (SerializeItem child in m_Childs)
                    {
                        child.LoadRawDataFromFileStream(ref fs);
                    }
                }
            }
            catch (Exception excp)
            {
                System.Console.WriteLine(excp.Message);
                return false;
            }

            return true;

        }

        /// <summary>
        /// Produces the data bytes of this node's record from m_Value by testing m_Type against
        /// each handled type in turn. Numbers use BitConverter in the machine's byte order, strings
        /// and enum names use ASCII, and arrays and structs are laid out element by element. A type
        /// without a branch yields null, which CreateDataElement turns into a header-only record.
        /// </summary>
        private byte[] GetObjectData()
        {
            byte[] arbtData = null;

            // Enums are tested first because they are value types that match none of the type
            // branches below. The name text, e.g. "Red", has the length SetObject measured.
            if ((true == m_Type.IsEnum) && (null != m_Value))
            {
                return Encoding.ASCII.GetBytes(m_Value.ToString());
            }

            if ((m_Type == typeof(bool)) || (m_Type == typeof(Boolean)))
            {
                if (null == m_Value)
                {
                    m_Value = false;
                }

                // The record is m_nSize bytes, 4 for bool. All bytes are zero except the first,
                // which holds 1 for true or 0 for false.
                arbtData = new byte[m_nSize];
                for (int i = 0; i < m_nSize; i++)
                {
                    arbtData[i] = 0;
                }

                byte[] arbtBool = BitConverter.GetBytes((bool)(m_Value));
                arbtData[0] = arbtBool[0];
            }
            else
            {
                if ((m_Type == typeof(byte)) || (m_Type == typeof(Byte)))
                {
                    if (null == m_Value)
                    {
                        m_Value = 0;
                    }

                    arbtData = new byte[1];
                    arbtData[0] = (byte)m_Value;

                }
                else
                {
                    if ((m_Type == typeof(char)) || (m_Type == typeof(Char)))
                    {
                        if (null == m_Value)
                        {
                            m_Value = 0;
                        }

                        // One byte matches the size Marshal.SizeOf gave for char in SetObject.
                        arbtData = new byte[1];
                        // Characters above 255 do not fit in one byte and are written as '?'.
                        arbtData[0] = ((char)(m_Value) <= 255) ? Convert.ToByte((char)(m_Value)) : (byte)'?';

                    }
                    else
                    {
                        // Each numeric branch writes the BitConverter bytes of the unboxed value,
                        // so the length equals the type's size, e.g. 8 for double and 2 for short.
                        // That matches the m_nSize SetObject took from Marshal.SizeOf.
                        if (m_Type == typeof(double))
                        {

                            if (null == m_Value)
                            {
                                m_Value = 0;
                            }

                            arbtData = BitConverter.GetBytes((double)(m_Value));

                        }
                        else
                        {
                            if ((m_Type == typeof(float)) || (m_Type == typeof(Single)))
                            {
                                if (null == m_Value)
                                {
                                    m_Value = 0;
                                }

                                arbtData = BitConverter.GetBytes((float)(m_Value));
                            }
                            else
                            {
                                if ((m_Type == typeof(int)) || (m_Type == typeof(Int32)))
                                {
                                    if (null == m_Value)
                                    {
                                        m_Value = 0;
                                    }

                                    arbtData = BitConverter.GetBytes((int)(m_Value));

                                }
                                else
                                {
                                    if (m_Type == typeof(long))
                                    {

                                        if (null == m_Value)
                                        {
                                            m_Value = 0;
                                        }

                                        arbtData = BitConverter.GetBytes((long)(m_Value));

                                    }

                                    else
                                    {

                                        if ((m_Type == typeof(short)) || (m_Type == typeof(Int16)))
                                        {
                                            if (null == m_Value)
                                            {
                                                m_Value = 0;
                                            }

                                            arbtData = BitConverter.GetBytes((short)(m_Value));
                                        }
                                        else
                                        {
                                            if ((m_Type == typeof(uint)) || (m_Type == typeof(UInt32)))
                                            {
                                                if (null == m_Value)
                                                {
                                                    m_Value = 0;
                                                }

                                                arbtData = BitConverter.GetBytes((uint)(m_Value));
                                            }
                                            else
                                            {
                                                if (m_Type == typeof(ulong))
                                                {
                                                    if (null == m_Value)
                                                    {
                                                        m_Value = 0;
                                                    }

                                                    arbtData = BitConverter.GetBytes((ulong)(m_Value));
                                                }
                                                else
                                                {
                                                    if ((m_Type == typeof(ushort)) || (m_Type == typeof(UInt16)))
                                                    {
                                                        if (null == m_Value)
                                                        {
                                                            m_Value = 0;
                                                        }

                                                        arbtData = BitConverter.GetBytes((ushort)(m_Value));
                                                    }
                                                    else
                                                    {
                                                        if ((m_Type == typeof(string)) || (m_Type == typeof(String)))
                                                        {
                                                            if (null == m_Value)
                                                            {
                                                                m_Value = "";
                                                            }

                                                            // Encoding.ASCII gives one byte per character, with
                                                            // '?' for non-ASCII ones, so the length matches the
                                                            // count SetObject stored.
                                                            arbtData = Encoding.ASCII.GetBytes((string)(m_Value));
                                                        }
                                                        else
                                                        {
                                                            if ((m_Type == typeof(ushort[])) || (m_Type == typeof(UInt16[])))
                                                            {
                                                                if (null == m_Value)
                                                                {
                                                                    m_Value = 0;
                                                                }
                                                                // Two bytes per element at offset i * 2, e.g. {1, 2}
                                                                // gives 01 00 02 00 on a little-endian machine.
                                                                arbtData = new byte[m_nSize];
                                                                byte[] temp = new byte[2];


                                                                int length = (m_Value as System.Array).Length;
                                                                for (int i = 0; i < (length); ++i)
                                                                {
                                                                    temp = BitConverter.GetBytes((ushort)(m_Value as ushort[])[i]);
                                                                    Array.Copy(temp, 0, arbtData, i * 2, 2);
                                                                }

                                                            }
                                                            else
                                                            {
                                                                if ((m_Type == typeof(float[])) || (m_Type == typeof(Single[])))
                                                                {
                                                                    if (null == m_Value)
                                                                    {
                                                                        m_Value = 0;
                                                                    }

                                                                    // Four bytes per float at offset i * 4, into a
                                                                    // buffer sized from the same array length in
                                                                    // SetObject.
                                                                    arbtData = new byte[m_nSize];
                                                                    byte[] temp = new byte[4];


                                                                    int length = (m_Value as System.Array).Length;
                                                                    for (int i = 0; i < (length); ++i)
                                                                    {
                                                                        temp = BitConverter.GetBytes((float)(m_Value as float[])[i]);
                                                                        Array.Copy(temp, 0, arbtData, i * 4, 4);
                                                                    }

                                                                }
                                                                else
                                                                {
                                                                    if ((m_Type == typeof(byte[])) || (m_Type == typeof(Byte[])))
                                                                    {
                                                                        if (null == m_Value)
                                                                        {
                                                                            m_Value = 0;
                                                                        }

                                                                        // The array itself is returned, not a copy.
                                                                        // CreateDataElement then copies it into the record.
                                                                        arbtData = (byte[])(m_Value);
                                                                    }
                                                                    else
                                                                    {
                                                                        if ((m_Type == typeof(int[])) || (m_Type == typeof(Int32[])))
                                                                        {
                                                                            if (null == m_Value)
                                                                            {
                                                                                m_Value = 0;
                                                                            }

                                                                            // Four bytes per int at offset i * 4, e.g. {5} gives
                                                                            // 05 00 00 00 on a little-endian machine.
                                                                            arbtData = new byte[m_nSize];
                                                                            byte[] temp = new byte[4];


                                                                            int length = (m_Value as System.Array).Length;
                                                                            for (int i = 0; i < (length); ++i)
                                                                            {
                                                                                temp = BitConverter.GetBytes((int)(m_Value as int[])[i]);
                                                                                Array.Copy(temp, 0, arbtData, i * 4, 4);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            if (m_Type == typeof(OpenTK.Matrix4))
                                                                            {
                                                                                if (null == m_Value)
                                                                                {
                                                                                    m_Value = new Matrix4();
                                                                                }

                                                                                // Sixteen floats, 64 bytes, in row order: M11, M12,
                                                                                // M13, M14, then M21 and so on, each at the next
                                                                                // 4-byte offset. AssignValueFromByteArray reads them
                                                                                // back in the same order.
                                                                                arbtData = new byte[m_nSize];
                                                                                byte[] arbtSrc = new byte[4];

                                                                                arbtSrc = BitConverter.GetBytes(((Matrix4)m_Value).M11);
                                                                                Array.Copy(arbtSrc, 0, arbtData, 0, 4);

                                                                                arbtSrc = new byte[4];
                                                                                arbtSrc = BitConverter.GetBytes(((Matrix4)m_Value).M12);
                                                                                Array.Copy(arbtSrc, 0, arbtData, 4, 4);

                                                                                arbtSrc = new byte[4];
                                                                                arbtSrc = BitConverter.GetBytes(((Matrix4)m_Value).M13);
                                                                                Array.Copy(arbtSrc, 0, arbtData, 8, 4);

                                                                                arbtSrc = new byte[4];
                                                                                arbtSrc = BitConverter.GetBytes(((Matrix4)m_Value).M14);
                                                                                Array.Copy(arbtSrc, 0, arbtData, 12, 4);

                                                                                arbtSrc = new byte[4];
                                                                                arbtSrc = BitConverter.GetBytes(((Matrix4)m_Value).M21);
                                                                                Array.Copy(arbtSrc, 0, arbtData, 16, 4);

                                                                                arbtSrc = new byte[4];
                                                                                arbtSrc = BitConverter.GetBytes(((Matrix4)m_Value).M22);
                                                                                Array.Copy(arbtSrc, 0, arbtData, 20, 4);

                                                                                arbtSrc = new byte[4];
                                                                                arbtSrc = BitConverter.GetBytes(((Matrix4)m_Value).M23);
                                                                                Array.Copy(arbtSrc, 0, arbtData, 24, 4);

                                                                                arbtSrc = new byte[4];
                                                                                arbtSrc = BitConverter.GetBytes(((Matrix4)m_Value).M24);
                                                                                Array.Copy(arbtSrc, 0, arbtData, 28, 4);

                                                                                arbtSrc = new byte[4];
                                                                                arbtSrc = BitConverter.GetBytes(((Matrix4)m_Value).M31);
                                                                                Array.Copy(arbtSrc, 0, arbtData, 32, 4);

                                                                                arbtSrc = new byte[4];
                                                                                arbtSrc = BitConverter.GetBytes(((Matrix4)m_Value).M32);
                                                                                Array.Copy(arbtSrc, 0, arbtData, 36, 4);

                                                                                arbtSrc = new byte[4];
                                                                                arbtSrc = BitConverter.GetBytes(((Matrix4)m_Value).M33);
                                                                                Array.Copy(arbtSrc, 0, arbtData, 40, 4);

                                                                                arbtSrc = new byte[4];
                                                                                arbtSrc = BitConverter.GetBytes(((Matrix4)m_Value).M34);
                                                                                Array.Copy(arbtSrc, 0, arbtData, 44, 4);

                                                                                arbtSrc = new byte[4];
                                                                                arbtSrc = BitConverter.GetBytes(((Matrix4)m_Value).M41);
                                                                                Array.Copy(arbtSrc, 0, arbtData, 48, 4);

                                                                                arbtSrc = new byte[4];
                                                                                arbtSrc = BitConverter.GetBytes(((Matrix4)m_Value).M42);
                                                                                Array.Copy(arbtSrc, 0, arbtData, 52, 4);

                                                                                arbtSrc = new byte[4];
                                                                                arbtSrc = BitConverter.GetBytes(((Matrix4)m_Value).M43);
                                                                                Array.Copy(arbtSrc, 0, arbtData, 56, 4);

                                                                                arbtSrc = new byte[4];
                                                                                arbtSrc = BitConverter.GetBytes(((Matrix4)m_Value).M44);
                                                                                Array.Copy(arbtSrc, 0, arbtData, 60, 4);
                                                                            }
                                                                            else
                                                                            {
                                                                                if (m_Type == typeof(System.Drawing.Point))
                                                                                {
                                                                                    if (null == m_Value)
                                                                                    {
                                                                                        m_Value = new System.Drawing.Point(0, 0);
                                                                                    }

                                                                                    // X at offset 0 and Y at offset 4, 8 bytes in all.
                                                                                    arbtData = new byte[m_nSize];
                                                                                    byte[] arbtTempData = new byte[4];

                                                                                    System.Drawing.Point point = (System.Drawing.Point)m_Value;
                                                                                    arbtTempData = BitConverter.GetBytes(point.X);
                                                                                    Array.Copy(arbtTempData, 0, arbtData, 0, 4);

                                                                                    arbtTempData = BitConverter.GetBytes((m_Value as System.Drawing.Point?).Value.Y);
                                                                                    Array.Copy(arbtTempData, 0, arbtData, 4, 4);

                                                                                }
                                                                                else
                                                                                {
                                                                                    if (true == (m_Type.Equals(typeof(System.IntPtr))))
                                                                                    {
                                                                                        if (null == m_Value)
                                                                                        {
                                                                                            m_Value = System.IntPtr.Zero;
                                                                                        }

                                                                                        arbtData = new byte[m_nSize];
                                                                                        // ToInt64 gives 8 bytes on any process width, and
                                                                                        // those bytes replace the buffer allocated just
                                                                                        // above.
                                                                                        arbtData = BitConverter.GetBytes(((System.IntPtr)m_Value).ToInt64());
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

            return arbtData;
        }

        /// <summary>
        /// Searches the tree below node for the first node whose path name equals strKey, and
        /// returns null when there is none.
        /// </summary>
        public SerializeItem SearchAllNode(SerializeItem node, string strKey)
        {
            return SearchNode(node, strKey);
        }

        /// <summary>
        /// Searches depth-first in pre-order: the node itself, then each child's subtree in turn,
        /// returning the first match. If two nodes share a name, the one earlier in m_Childs order
        /// wins. A node whose m_Value IsSerializable refuses is not searched, and neither is its
        /// subtree. Null values pass, since inner class nodes have none.
        /// </summary>
        private SerializeItem SearchNode(SerializeItem node, string strKey)
        {
            SerializeItem result = null;

            if (false == IsSerializable(node.m_Value, true))
            {
                return null;
            }

            // Exact, case-sensitive comparison of full path names.
            if (node.m_strName == strKey)
            {
                return node;
            }

            if (null != node.m_Childs)
            {
                foreach (SerializeItem child in node.m_Childs)
                {
                    result = SearchNode(child, strKey);

                    if (null != result)
                    {
                        return result;
                    }
                }
            }

            return null;
        }


       
    }

   


    /// <summary>
    /// Front end for saving and loading. It writes or checks the file signature and holds the
    /// SerializeItem tree of the current operation in m_Item, replacing that tree on every save and
    /// load.
    /// </summary>
    public class CustomSerializer
    {
        /// <summary>
        /// Tree of the latest save or load. After loading, this same instance is passed on to the
        /// model list.
        /// </summary>
        private SerializeItem m_Item;       
        /// <summary>
        /// Eight-byte marker written at the start of every file and compared on load. None of its
        /// bytes is zero.
        /// </summary>
        public byte[] m_Signature = { 0x43, 0x55, 0x42, 0x49, 0x44, 0x55, 0x4D, 0x50 };

        public CustomSerializer()
        {
            m_Item = new SerializeItem();
        }

        

        /// <summary>
        /// Returns false only when the signature check fails. Errors that occur while reading are
        /// printed and still return true. The restored values are assigned to data, and the tree
        /// is then added to HyRuntimeCollectUtil.m_Models.
        /// </summary>
        public bool LoadObjectFromFile<T>(T data, string strFilePath)
        {
            
            if (false == CheckSignature(m_Signature, strFilePath))
            {
                return false;
            }

            // LoadSerializeData builds the tree from data's current fields and fills it from the
            // file, then AssignValues writes the leaf values back into data. If T is a value type,
            // data is a copy here, so the values do not reach the caller's variable.
            LoadSerializeData(strFilePath, ref data);
            AssignValues(ref data, ref m_Item);
            HyRuntimeCollectUtil.m_Models.Add(m_Item);

            return true;
        }

        /// <summary>
        /// Applies the loaded tree to data, starting with the root's direct children. Always
        /// returns true.
        /// </summary>
        private bool AssignValues<T>(ref T data, ref SerializeItem item)
        {
            AssignItem(ref data, item);

            return true;
        }

        /// <summary>
        /// Resolves a colon path against obj. It returns a FieldInfo only when the path's second
        /// segment names a value-type field found among obj's fields, and then sets fieldObj to
        /// that field's current value. Example: for "Scene:m_count" the segments are Scene and
        /// m_count, so the m_count field comes back. A deeper path reaches inner objects only
        /// through recursion, which can change fieldObj but whose own result is not kept.
        /// </summary>
        private FieldInfo GetFieldInfoFromFullHierarchyFieldName<T>(T obj, ref object fieldObj, string strFullHierarchyFieldName)
        {
            FieldInfo result = null;
            try
            {
                Type type = obj.GetType();
                // Example: "Scene:m_cam:m_fov" splits into three segments, and only segments 0 and
                // 1 are used at this level.
                string[] astrResult = strFullHierarchyFieldName.Split(':');

                if (astrResult.Length > 1)
                {

                    // Drops the leading segment and its colon, so the rest of the path is relative
                    // to the level below, e.g. "Scene:m_cam:m_fov" becomes "m_cam:m_fov".
                    strFullHierarchyFieldName = strFullHierarchyFieldName.Replace(astrResult[0] + ":", "");

                    foreach (FieldInfo fieldInfo in type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public))
                    {
                       
                        // Class fields other than System arrays are walked into with the shortened
                        // path. Each level strips one segment, so the depth is bounded by the
                        // number of segments.
                        if((true ==  (fieldInfo.FieldType.IsClass)) && (false == m_Item.IsSystemTypeArray(fieldInfo.FieldType) ))
                        {
                            object value = fieldInfo.GetValue(obj);
                            if (value == null)
                            {
                                // A null class field gets a temporary instance just for the walk.
                                // GetUninitializedObject creates it without running a constructor,
                                // and a string gets "". Nothing is stored back into obj.
                                if( fieldInfo.FieldType!=typeof(string))
                                {
                                    value = FormatterServices.GetUninitializedObject(fieldInfo.FieldType);
                                }
                                else
                                {
                                    value = "";
                                }

                            }
                            GetFieldInfoFromFullHierarchyFieldName<object>(value, ref fieldObj, strFullHierarchyFieldName);
                        }
                        else
                        {
                            // Only a value-type field whose name equals the path's second segment
                            // ends the search. Fields that are neither classes nor value types,
                            // such as interfaces, are passed over, and so are System arrays.
                            if ( (true == fieldInfo.FieldType.IsValueType) && (astrResult[1] == fieldInfo.Name) )
                            {
                                fieldObj = fieldInfo.GetValue(obj);
                                result = fieldInfo;
                                break;
                            }
                        }

                       
                    }
                }
                else
                {
                    // A path with only the root segment refers to obj itself.
                    fieldObj = (object)obj;
                    result = null;
                    return result;
                }
                
            }

            catch (Exception excp)
            {
                System.Console.WriteLine(excp.Message);
            }

            

            return result;
        }

        /// <summary>
        /// Writes the restored values of item's children into data by reflection. For a value-type
        /// child, the field is found by its path and set to the node's m_Value. That value was
        /// decoded from the file or, if there was no record, read from data itself by SetObject.
        /// Example: child "Scene:m_count" with m_Value 7 sets data.m_count to 7.
        /// </summary>
        private void AssignItem<T>(ref T data, SerializeItem item)
        {
            if (null == item)
            {
                return;
            }

            if (null == item.m_Childs)
            {
                return;
            }

            Type type = data.GetType();
            object fieldObj = null;

            foreach (SerializeItem childItem in item.m_Childs)
            {
                // Enums are value types too, so they take this branch and receive the value
                // rebuilt from their name.
                if ((true == childItem.m_Type.IsValueType))
                {
                    FieldInfo info = GetFieldInfoFromFullHierarchyFieldName<T>(data, ref fieldObj, childItem.m_strName);

                    System.Console.WriteLine("node (value) : "+childItem.m_strName);

                    if (null != info)
                    {

                        System.Console.WriteLine(childItem.m_strName);

                        info.SetValue(data, childItem.m_Value);
                    }
                }
                else
                {
                    // For a class child, the nested walk runs only when the lookup returns a
                    // FieldInfo, which requires a value-type field on data named by the path's
                    // second segment. fieldObj, or a new instance of the child's type when
                    // fieldObj is null, is then filled from that child's own children.
                    if ((true == childItem.m_Type.IsClass))
                    {
                        FieldInfo info = GetFieldInfoFromFullHierarchyFieldName<T>(data, ref fieldObj, childItem.m_strName);

                        System.Console.WriteLine("node(class):"+childItem.m_strName);

                        if (null != info)
                        {
                            if (null == fieldObj)
                            {
                                // Activator.CreateInstance needs a public parameterless
                                // constructor on the child's type and throws without one.
                                fieldObj = Activator.CreateInstance(childItem.m_Type);
                            }

                            AssignItem(ref fieldObj, childItem);
                        }
                    }
                }

            }

        }

        /// <summary>
        /// Opens the file read-only at nRawPosition and lets the tree read the data of its root and
        /// direct children from there. The stream is closed on both the normal and the error path.
        /// </summary>
        private bool LoadRawData(string strFilePath, uint nRawPosition)
        {
            FileStream fs = null;
            try
            {
                fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                fs.Seek(nRawPosition, SeekOrigin.Begin);

                if (null != m_Item)
                {

                    m_Item.LoadAllRawDataFromFileStream(ref fs);
                }



                fs.Close();
            }

            catch (Exception excp)
            {
                if (null != fs)
                {
                    fs.Close();
                }
                System.Console.WriteLine(excp.Message);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Saves target in four steps whose order the file layout depends on.
        /// WriteCustomFormatSignature creates or truncates the file and writes the 8-byte
        /// signature, SerializeObject builds the tree, CreateDataElement encodes every node, and
        /// WriteAllNode appends the map size and the records. A failing step returns false and
        /// leaves whatever was already written in the file.
        /// </summary>
        public bool SaveObjectToFile<T>(T target, string strFilePath)
        {
            if (false == WriteCustomFormatSignature(m_Signature, strFilePath))
            {
               
                return false;
            }

            if (false == SerializeObject(target, strFilePath))
            {
                
                return false;
            }

            // Must run before WriteAllNode, which reads the record each node stores here.
            m_Item.CreateDataElement();
            if (false == m_Item.WriteAllNode(strFilePath))
            {
                return false;
            }
          
            return true;
        }

        /// <summary>
        /// Replaces m_Item with a fresh tree built from target. SetObject catches its own errors,
        /// so a value it cannot handle leaves a smaller or empty tree and this method still returns
        /// true.
        /// </summary>
        public bool SerializeObject<T>(T target, string strFilepath)
        {
            try
            {
                m_Item = new SerializeItem();
                m_Item.SetObject<T>(target);
                return true;
            }

            catch (Exception excp)
            {
                System.Console.WriteLine(excp.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads the first 8 bytes and compares them with arbtSignature byte by byte.
        /// FileShare.None makes the open fail, and the check return false, while another handle
        /// holds the file.
        /// </summary>
        private bool CheckSignature(byte[] arbtSignature, string strFilePath)
        {
            FileStream fs = null;
            // The buffer starts zeroed, so a file shorter than 8 bytes leaves zeros behind and
            // cannot match the signature.
            byte[] arbtCheckValue = new byte[8];
            try
            {
                fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.None);
                fs.Read(arbtCheckValue, 0, 8);
                fs.Close();

                if (true == arbtCheckValue.SequenceEqual(arbtSignature))
                {
                    return true;
                }

                return false;
            }
            catch (Exception excp)
            {
                if (null != fs)
                {
                    fs.Close();
                }

                System.Console.WriteLine(excp.Message);
                return false;
            }
        }
        /// <summary>
        /// Reads the record map into memory and restores values into a tree built from data. The
        /// map size is the uint at offset 8, right after the signature, and it must fit in the
        /// bytes after the 12-byte prefix; e.g. a 112-byte file allows at most 100. Returns the map
        /// size, or 0 when it does not fit or an error occurs.
        /// </summary>
        private uint LoadSerializeData<T>(string strFilePath, ref T data)
        {

            FileStream fs = null;
            try
            {
                fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);

                fs.Seek(8, SeekOrigin.Begin);

                byte[] arbtMapSize = new byte[4];
                fs.Read(arbtMapSize, 0, 4);

                uint nMapSize = BitConverter.ToUInt32(arbtMapSize,0);

                // A size larger than the bytes after the prefix means the file is damaged or not
                // in this format, and nothing is restored.
                if (nMapSize > fs.Length - 12)
                {
                    fs.Close();
                    return 0;
                }

                fs.Seek(12, SeekOrigin.Begin);

                byte[] arbtMapValue = new byte[nMapSize];
                int nIndex = 0;

                fs.Read(arbtMapValue, 0, (int)(nMapSize));        

                // The tree is built from data's current shape first, so restore can only fill
                // fields that data still has. The file's records are matched to it by path name.
                m_Item = new SerializeItem();

                m_Item.SetObject(data);
                // nIndex starts at 0 within the map buffer, not within the file.
                m_Item.RestoreAllNode(ref arbtMapValue, ref nIndex);
               
                fs.Close();

                return nMapSize;
            }

            catch (Exception excp)
            {
                if (null != fs)
                {
                    fs.Close();
                }
                System.Console.WriteLine(excp.Message);
                return 0;
            }

        }

        /// <summary>
        /// Starts a new file holding only the signature. Returns false, after printing the message,
        /// if the file cannot be created or written.
        /// </summary>
        private bool WriteCustomFormatSignature(byte[] arbtSignature, string strFilepath)
        {
            FileStream fs = null;

            try
            {
                // FileMode.Create makes a new file or truncates an existing one, so every save
                // starts from the signature alone. WriteAllNode then reopens the same file and
                // appends to it.
                fs = new FileStream(strFilepath, FileMode.Create, FileAccess.Write, FileShare.None);
                fs.Write(arbtSignature, 0, arbtSignature.Length);
                fs.Close();
            }

            catch (Exception excp)
            {
                if (null != fs)
                {
                    fs.Close();
                }
                System.Console.WriteLine(excp.Message);
                return false;
            }

            return true;
        }






    }


    /// <summary>
    /// Plain generic pair of a key and a value with settable properties. The parameterless
    /// constructor leaves both at their defaults.
    /// </summary>
    public class HyPair<T, U>
    {
        public HyPair()
        { }

        public HyPair(T key, U value)
        {
            Key = key;
            Value = value;
        }
        public T Key { get; set; }
        public U Value { get; set; }
    }
}
