using System.IO;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    // IDocumentSerializer reads a board on its own (pasted or imported, with no loop as its parent);
    // each version's reader takes the parent loop as well.

    public partial class G3DocumentSerializerV1
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV1_0_1
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV1_0_2
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV1_1
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV2_0
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV2_0_1
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV2_1_0
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV2_1_5
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV2_2
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV2_3
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV2_4
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV2_5
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV2_6
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV2_8
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV2_9
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV2_10
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV2_10_2
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV2_11
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV3_0
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV3_1
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV3_1_EBLCloud
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV3_3
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }

    public partial class G3DocumentSerializerV3_4
    {
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
        {
            return ReadIOMatrixBoard(doc, R, null, fAddChildren);
        }
    }
}
