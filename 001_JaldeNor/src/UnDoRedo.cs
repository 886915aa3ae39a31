/*
 * Provides undo and redo for ladder diagrams using command objects. Each command keeps a before
 * state and an after state: serialized strings passed to Tangga.LoadData, positions in a diagram's
 * Daftar_Tangga, a diagram's title and size, or a place in Project.Koleksi_Sub_Diagram. Execute
 * applies the after state and UnExecute restores the before state. UnDoRedo keeps an undo stack
 * and a redo stack. Its recording methods push a new command without running it, so the caller
 * must already have made the change. Undo and Redo move commands between the two stacks and raise
 * EnableDisableUndoRedoFeature, so the UI can ask IsUndoPossible and IsRedoPossible again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using AvalonDock.Layout;

namespace JaldeNor
{ 
    /// <summary>
    /// Holds the full serialized data of one Tangga from before and after a component was added.
    /// Redo reloads the after string and undo reloads the before string, so the whole ladder is
    /// rebuilt rather than one component being patched.
    /// </summary>
    class Komponen_Baru : ICommand_Undo_Redo
    {
        private string _Data_Tangga_Sebelum, _Data_Tangga_Sesudah;
        private Tangga _Tangga;
        private Diagram_Tangga _Diagram_Tangga;

        public Komponen_Baru(string Data_Tangga_Sebelum, string Data_Tangga_Sesudah, Tangga Tangga1, Diagram_Tangga Diagram_Tangga1)
        {
            this._Data_Tangga_Sebelum = Data_Tangga_Sebelum;
            this._Data_Tangga_Sesudah = Data_Tangga_Sesudah;
            this._Tangga = Tangga1;
            this._Diagram_Tangga = Diagram_Tangga1;
        }
        #region ICommand_Undo_Redo Members

        public void Execute()
        {
            _Tangga.LoadData(this._Data_Tangga_Sesudah);
        }

        public void UnExecute()
        {
            _Tangga.LoadData(this._Data_Tangga_Sebelum);
        }
        #endregion
    }

    /// <summary>
    /// Covers a change that touches two Tangga objects and keeps a before and after snapshot for
    /// each. Both directions load Tangga1 first and then Tangga2.
    /// </summary>
    class Komponen_Pindah : ICommand_Undo_Redo
    {
        private string _Data_Tangga_Sebelum1, _Data_Tangga_Sesudah1;
        private Tangga _Tangga1;
        private Diagram_Tangga _Diagram_Tangga1;

        private string _Data_Tangga_Sebelum2, _Data_Tangga_Sesudah2;
        private Tangga _Tangga2;
        private Diagram_Tangga _Diagram_Tangga2;

        public Komponen_Pindah(string Data_Tangga_Sebelum1, string Data_Tangga_Sesudah1, Tangga Tangga1, Diagram_Tangga Diagram_Tangga1, string Data_Tangga_Sebelum2, string Data_Tangga_Sesudah2, Tangga Tangga2, Diagram_Tangga Diagram_Tangga2)
        {
            this._Data_Tangga_Sebelum1 = Data_Tangga_Sebelum1;
            this._Data_Tangga_Sesudah1 = Data_Tangga_Sesudah1;
            this._Tangga1 = Tangga1;
            this._Diagram_Tangga1 = Diagram_Tangga1;

            this._Data_Tangga_Sebelum2 = Data_Tangga_Sebelum2;
            this._Data_Tangga_Sesudah2 = Data_Tangga_Sesudah2;
            this._Tangga2 = Tangga2;
            this._Diagram_Tangga2 = Diagram_Tangga2;
        }
        #region ICommand_Undo_Redo Members

        public void Execute()
        {
            this._Tangga1.LoadData(this._Data_Tangga_Sesudah1);
            System.Threading.Thread.Sleep(15);
            this._Tangga2.LoadData(this._Data_Tangga_Sesudah2);
            System.Threading.Thread.Sleep(15);

        }

        public void UnExecute()
        {
            this._Tangga1.LoadData(this._Data_Tangga_Sebelum1);
            System.Threading.Thread.Sleep(15);
            this._Tangga2.LoadData(this._Data_Tangga_Sebelum2);
            System.Threading.Thread.Sleep(15);

        }
        #endregion
    }

    /// <summary>
    /// Restores many Tangga objects at once. The three lists are matched by position, so string i
    /// belongs to Tangga i. Each string list must be at least as long as the Tangga list, or
    /// indexing throws ArgumentOutOfRangeException. The lists are kept by reference, so if the
    /// caller edits them later, later undo and redo runs change too.
    /// </summary>
    class Ganti_Keterangan : ICommand_Undo_Redo
    {

        private List<Tangga> _List_tangga_edit;
        private List<string> _daftar_tangga_undo;
        private List<string> _daftar_tangga_undo_sesudah;

        public Ganti_Keterangan(List<Tangga> List_tangga_edit, List<string> daftar_tangga_undo, List<string> daftar_tangga_undo_sesudah)
        {
            this._List_tangga_edit = List_tangga_edit;
            this._daftar_tangga_undo = daftar_tangga_undo;
            this._daftar_tangga_undo_sesudah = daftar_tangga_undo_sesudah;

        }
        #region ICommand_Undo_Redo Members

        public void Execute()
        {
            // indx is raised before it is used, so indx - 1 is the current position: the first
            // pass has indx 1 and loads string 0 into Tangga 0.
            int indx = 0;
            foreach (Tangga tgg in this._List_tangga_edit)
            {
                indx++;
                this._List_tangga_edit[indx - 1].LoadData(this._daftar_tangga_undo_sesudah[indx - 1]);
                System.Threading.Thread.Sleep(15);

            }

        }

        public void UnExecute()
        {
            int indx = 0;
            foreach (Tangga tgg in this._List_tangga_edit)
            {
                indx++;
                this._List_tangga_edit[indx - 1].LoadData(this._daftar_tangga_undo[indx - 1]);
                System.Threading.Thread.Sleep(15);

            }


        }
        #endregion
    }

    /// <summary>
    /// Uses the same whole-snapshot method as Komponen_Baru, here for a property edit on one
    /// Tangga.
    /// </summary>
    class Komponen_Ubah_Properti : ICommand_Undo_Redo
    {
        private string _Data_Tangga_Sebelum, _Data_Tangga_Sesudah;
        private Tangga _Tangga;
        private Diagram_Tangga _Diagram_Tangga;

        public Komponen_Ubah_Properti(string Data_Tangga_Sebelum, string Data_Tangga_Sesudah, Tangga Tangga, Diagram_Tangga Diagram_Tangga)
        {
            this._Data_Tangga_Sebelum = Data_Tangga_Sebelum;
            this._Data_Tangga_Sesudah = Data_Tangga_Sesudah;
            this._Tangga = Tangga;
            this._Diagram_Tangga = Diagram_Tangga;
        }
        #region ICommand_Undo_Redo Members

        public void Execute()
        {
            _Tangga.LoadData(this._Data_Tangga_Sesudah);


        }

        public void UnExecute()
        {
            _Tangga.LoadData(_Data_Tangga_Sebelum);

        }
        #endregion
    }

    /// <summary>
    /// Swaps a diagram's title (Judul) and size (Ukuran) between two stored values, and keeps the
    /// title of its docking tab in step.
    /// </summary>
    class Komponen_Ubah_Properti_DiagramTangga : ICommand_Undo_Redo
    {
        private string _Data_Judul_Sebelum, _Data_Judul_Sesudah;
        private Diagram_Tangga _Diagram_Tangga;
        private System.Windows.Size _Ukuran_Sebelum;
        private System.Windows.Size _Ukuran_Sesudah;

        public Komponen_Ubah_Properti_DiagramTangga (string Data_Judul_Sebelum, string Data_Judul_Sesudah,System.Windows.Size Ukuran_Sebelum, System.Windows.Size Ukuran_Sesudah,Diagram_Tangga Diagram_Tangga)
        {
            this._Data_Judul_Sebelum = Data_Judul_Sebelum;
            this._Data_Judul_Sesudah = Data_Judul_Sesudah;
            this._Ukuran_Sebelum = Ukuran_Sebelum;
            this._Ukuran_Sesudah = Ukuran_Sesudah;

            this._Diagram_Tangga = Diagram_Tangga;
        }
        #region ICommand_Undo_Redo Members

        public void Execute()
        {
            this._Diagram_Tangga.Judul = this._Data_Judul_Sesudah;
            // Cari_LayoutDocument returns null when the diagram has no open tab. In that case only
            // the model is updated.
            LayoutDocument ld1 = Utama.Cari_LayoutDocument(_Diagram_Tangga);
            if (ld1 != null)
                ld1.Title = _Diagram_Tangga.Judul;
            // The size is assigned only when it differs (Size equality compares Width and Height),
            // so the Ukuran setter does not run for nothing.
            if (_Diagram_Tangga.Ukuran !=_Ukuran_Sesudah)
            {
                _Diagram_Tangga.Ukuran = this._Ukuran_Sesudah;
            }

        }

        public void UnExecute()
        {
            this._Diagram_Tangga.Judul = this._Data_Judul_Sebelum;
            LayoutDocument ld1 = Utama.Cari_LayoutDocument(_Diagram_Tangga);
            if (ld1 != null)
                ld1.Title = _Diagram_Tangga.Judul;
            if (_Diagram_Tangga.Ukuran != _Ukuran_Sebelum)
            {
                _Diagram_Tangga.Ukuran = this._Ukuran_Sebelum;
            }

        }
        #endregion
    }

    /// <summary>
    /// Redo adds the Tangga at the end of the list and undo removes it by reference. The diagram is
    /// captured from xTangga.Diagram_tangga when the command is built, so reassigning that property
    /// later does not change the target.
    /// </summary>
    class Tambah_Tangga : ICommand_Undo_Redo
    {
        private Tangga _Tangga;
        private Diagram_Tangga _Diagram_Tangga;

        public Tambah_Tangga(Tangga xTangga)
        {
            this._Tangga = xTangga;
            this._Diagram_Tangga = xTangga.Diagram_tangga;
        }
        #region ICommand_Undo_Redo Members

        public void Execute()
        {
            this._Diagram_Tangga.Daftar_Tangga.Add(this._Tangga);
        }

        public void UnExecute()
        {
            this._Diagram_Tangga.Daftar_Tangga.Remove(this._Tangga);
        }
        #endregion
    }

    /// <summary>
    /// Redo inserts at the stored index, which must lie between 0 and the list count at the time of
    /// redo. Undo removes by reference, whatever the Tangga's position is by then.
    /// </summary>
    class Insert_Tangga : ICommand_Undo_Redo
    {
        private Tangga _Tangga;
        private Diagram_Tangga _Diagram_Tangga;
        int _index;

        public Insert_Tangga(int index, Tangga xTangga)
        {
            this._Tangga = xTangga;
            this._Diagram_Tangga = xTangga.Diagram_tangga;
            this._index = index;
        }
        #region ICommand_Undo_Redo Members

        public void Execute()
        {
            this._Diagram_Tangga.Daftar_Tangga.Insert(this._index ,this._Tangga);
        }

        public void UnExecute()
        {
            this._Diagram_Tangga.Daftar_Tangga.Remove(this._Tangga);
        }
        #endregion
    }

    /// <summary>
    /// Redo puts the sub-diagram back into the project collection before it tries to show it. Any
    /// exception from Show_Layout is swallowed, so the collection change stays even if the display
    /// fails.
    /// </summary>
    class Insert_Sub_Diagram : ICommand_Undo_Redo
    {
        private Diagram_Tangga _Diagram_Tangga;
        int _index;

        public Insert_Sub_Diagram(int index, Diagram_Tangga xDiagram_Tangga)
        {
            this._Diagram_Tangga = xDiagram_Tangga;
            this._index = index;
        }
        #region ICommand_Undo_Redo Members

        public void Execute()
        {
            Project.Koleksi_Sub_Diagram.Insert(_index, _Diagram_Tangga);
            try
            {
                Project.Show_Layout(_Diagram_Tangga);
            }
            catch
            {

            }
        }

        public void UnExecute()
        {
            // Closes the diagram's tab first and ignores failures there, so removal from the
            // collection still happens.
            try
            {
                LayoutDocument ld1 = Utama.Cari_LayoutDocument(_Diagram_Tangga);
                if (ld1 != null)
                {
                    Utama.Panel_Dokumen.Children.Remove(ld1);
                }
            }
            catch
            {
            }

            Project.Koleksi_Sub_Diagram.Remove(_Diagram_Tangga);
        }
        #endregion
    }

    /// <summary>
    /// Moving from dari to ke and back again reverses the change. For example, A,B,C,D with
    /// Move(0,2) gives B,C,A,D, and Move(2,0) gives A,B,C,D again. When both indices are equal,
    /// both directions do nothing.
    /// </summary>
    class Pindah_Tangga : ICommand_Undo_Redo
    {
        private int _dari, _ke;
        private Tangga _Tangga;
        private Diagram_Tangga _Diagram_Tangga;

        public Pindah_Tangga(int dari, int ke, Tangga Tangga_Yang_Di_Pindah)
        {
            this._dari = dari;
            this._ke = ke;
            this._Tangga = Tangga_Yang_Di_Pindah;
            this._Diagram_Tangga = Tangga_Yang_Di_Pindah.Diagram_tangga;
        }
        #region ICommand_Undo_Redo Members

        public void Execute()
        {
            if (_dari == _ke)
            {
                return;
            }
            this._Diagram_Tangga.Daftar_Tangga.Move(_dari, _ke);
        }

        public void UnExecute()
        {
            if (_dari == _ke)
            {
                return;
            }
            this._Diagram_Tangga.Daftar_Tangga.Move(_ke, _dari);
        }
        #endregion
    }

    /// <summary>
    /// The restore position comes from No_tangga, parsed when the command is built, and is used
    /// directly as a list index. No_tangga "3" re-inserts at index 3, which must be no greater than
    /// the count at the time of undo. A value that is not numeric makes int.Parse throw
    /// FormatException, and then the command is never built.
    /// </summary>
    class Hapus_Tangga : ICommand_Undo_Redo
    {
        private Tangga _Tangga;
        private Diagram_Tangga _Diagram_Tangga;
        private int _no_tangga;
        public Hapus_Tangga(Tangga xTangga )
        {
            this._Tangga = xTangga;
            this._Diagram_Tangga = xTangga.Diagram_tangga;
            this._no_tangga = int.Parse(xTangga.No_tangga);
        }
        #region ICommand_Undo_Redo Members

        public void Execute()
        {
            this._Diagram_Tangga.Daftar_Tangga.Remove(this._Tangga);
            
        }

        public void UnExecute()
        {
            this._Diagram_Tangga.Daftar_Tangga.Insert(this._no_tangga, this._Tangga);
        }
        #endregion
    }
    /// <summary>
    /// The position is read with IndexOf when the command is built. The command must therefore be
    /// created while the diagram is still in Project.Koleksi_Sub_Diagram. Otherwise the index is -1
    /// and undo's Insert throws.
    /// </summary>
    class Hapus_Sub_Diagram : ICommand_Undo_Redo
    {
        private Diagram_Tangga _Diagram_Tangga;
        private int _index;
        public Hapus_Sub_Diagram(Diagram_Tangga xDiagram_Tangga)
        {
            this._Diagram_Tangga = xDiagram_Tangga;
            this._index = Project.Koleksi_Sub_Diagram.IndexOf(xDiagram_Tangga);
        }
        #region ICommand_Undo_Redo Members

        public void Execute()
        {
            try
            {
                LayoutDocument ld1 = Utama.Cari_LayoutDocument(_Diagram_Tangga);
                if (ld1!=null)
                {
                    Utama.Panel_Dokumen.Children.Remove(ld1);
                }
            }
            catch
            {
            }

            Project.Koleksi_Sub_Diagram.Remove(_Diagram_Tangga);

        }

        public void UnExecute()
        {
            Project.Koleksi_Sub_Diagram.Insert(_index, _Diagram_Tangga);
            try
            {
                Project.Show_Layout(_Diagram_Tangga);
            }
            catch
            {

            }


        }
        #endregion
    }

    /// <summary>
    /// Keeps the undo and redo history. The top of the undo stack is the most recently applied
    /// change, and the top of the redo stack is the most recently undone one.
    /// </summary>
    public class UnDoRedo
    {
        private Tangga _Tangga;

        private Stack<ICommand_Undo_Redo> _Undocommands = new Stack<ICommand_Undo_Redo>();
        private Stack<ICommand_Undo_Redo> _Redocommands = new Stack<ICommand_Undo_Redo>();

        /// <summary>
        /// We use an event to enable or disable the Undo Redo feature of our main Form.
        /// </summary>
        public event EventHandler EnableDisableUndoRedoFeature;
        #region public Properties
        public Tangga xTangga
        {
            get { return _Tangga; }
            set { _Tangga = value; }
        }
        #endregion

        #region public Methods

        /// <summary>
        /// Repeats up to levels times and skips any pass once the redo stack is empty. With levels
        /// 3 and one entry waiting, one command is re-executed and moved to the undo stack. When
        /// levels is zero or less, nothing runs, but the event is still raised.
        /// </summary>
        public void Redo(int levels)
        {
            for (int i = 1; i <= levels; i++)
            {
                if (_Redocommands.Count != 0)
                {
                    ICommand_Undo_Redo command = _Redocommands.Pop();
                    command.Execute();
                    _Undocommands.Push(command);
                }
            }

            // The event is raised with a null sender and null arguments, so handlers must query
            // IsUndoPossible and IsRedoPossible instead of reading them.
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);

        }
        /// <summary>
        /// The mirror of Redo: each popped command is reversed and becomes available to redo, up to
        /// levels commands or until the undo stack is empty.
        /// </summary>
        public void Undo(int levels)
        {
            for (int i = 1; i <= levels; i++)
            {
                if (_Undocommands.Count != 0)
                {
                    ICommand_Undo_Redo command = _Undocommands.Pop();
                    command.UnExecute();
                    _Redocommands.Push(command);
                }
            }

            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);

        }

        /// <summary>
        /// A new change starts a fresh branch of history. Clearing the redo stack drops any
        /// commands that were undone, because their snapshots no longer follow on from the current
        /// state. Every recording method below follows this pattern.
        /// </summary>
        public void Komponen_Baru(string Data_Tangga_Sebelum1, string Data_Tangga_Sesudah1, Tangga Tangga1, Diagram_Tangga Diagram_Tangga1)
        {
            ICommand_Undo_Redo command = new Komponen_Baru(Data_Tangga_Sebelum1, Data_Tangga_Sesudah1, Tangga1, Diagram_Tangga1);
            _Undocommands.Push(command);
            _Redocommands.Clear();

            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);

        }
        /// <summary>
        /// Records a move across two ladders as one step, so a single Undo reverses both.
        /// </summary>
        public void Komponen_Pindah_Tangga(string Data_Tangga_Sebelum1, string Data_Tangga_Sesudah1, Tangga Tangga1, Diagram_Tangga Diagram_Tangga1, string Data_Tangga_Sebelum2, string Data_Tangga_Sesudah2, Tangga Tangga2, Diagram_Tangga Diagram_Tangga2)
        {
            ICommand_Undo_Redo command = new Komponen_Pindah(Data_Tangga_Sebelum1, Data_Tangga_Sesudah1, Tangga1, Diagram_Tangga1, Data_Tangga_Sebelum2, Data_Tangga_Sesudah2, Tangga2, Diagram_Tangga2);
            _Undocommands.Push(command);
            _Redocommands.Clear();

            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);

        }
        public void Ubah_Properti(string Data_Tangga_Sebelum, string Data_Tangga_Sesudah,Tangga Tangga,Diagram_Tangga Diagram_Tangga)
        {
            ICommand_Undo_Redo command = new Komponen_Ubah_Properti(Data_Tangga_Sebelum, Data_Tangga_Sesudah, Tangga, Diagram_Tangga);
            _Undocommands.Push(command);
            _Redocommands.Clear();

            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }
        /// <summary>
        /// The lists are stored as they are, not copied. The caller must not change them after
        /// recording.
        /// </summary>
        public void Ganti_keterangan_otomatis(List<Tangga> List_tangga_edit, List<string> daftar_tangga_undo, List<string> daftar_tangga_undo_sesudah)
        {
            ICommand_Undo_Redo command = new Ganti_Keterangan(List_tangga_edit, daftar_tangga_undo, daftar_tangga_undo_sesudah);
            _Undocommands.Push(command);
            _Redocommands.Clear();

            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        /// <summary>
        /// Records a change to a diagram's title and size. When undone or redone, this also updates
        /// the tab title.
        /// </summary>
        public void Ubah_Properti_DigramTangga(string Data_Judul_Sebelum, string Data_Judul_Sesudah, System.Windows.Size Ukuran_Sebelum, System.Windows.Size Ukuran_Sesudah, Diagram_Tangga Diagram_Tangga)
        {
            ICommand_Undo_Redo command = new Komponen_Ubah_Properti_DiagramTangga(Data_Judul_Sebelum, Data_Judul_Sesudah, Ukuran_Sebelum, Ukuran_Sesudah, Diagram_Tangga);
            _Undocommands.Push(command);
            _Redocommands.Clear();

            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        /// <summary>
        /// Records an append that the caller has already made to the Tangga's own diagram.
        /// </summary>
        public void Tambah_Tangga(Tangga xTangga)
        {
            ICommand_Undo_Redo command = new Tambah_Tangga(xTangga);
            _Undocommands.Push(command);
            _Redocommands.Clear();

            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);

        }
        public void Insert_Tangga(int index, Tangga xTangga)
        {
            ICommand_Undo_Redo command = new Insert_Tangga(index, xTangga);
            _Undocommands.Push(command);
            _Redocommands.Clear();

            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);

        }
        /// <summary>
        /// The index given must be the place where the sub-diagram now sits, because redo inserts
        /// it there again.
        /// </summary>
        public void Insert_Sub_diagram(int index, Diagram_Tangga xDiagram_Tangga)
        {
            ICommand_Undo_Redo command = new Insert_Sub_Diagram(index, xDiagram_Tangga);
            _Undocommands.Push(command);
            _Redocommands.Clear();

            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);

        }

        public void Pindah_Tangga(int dari, int ke, Tangga xTangga)
        {
            ICommand_Undo_Redo command = new Pindah_Tangga(dari, ke, xTangga);
            _Undocommands.Push(command);
            _Redocommands.Clear();

            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        /// <summary>
        /// The Hapus_Tangga constructor parses No_tangga here, so a value that is not numeric
        /// throws before anything is pushed.
        /// </summary>
        public void Hapus_Tangga(Tangga xTangga)
        {
            ICommand_Undo_Redo command = new Hapus_Tangga(xTangga);
            _Undocommands.Push(command);
            _Redocommands.Clear();

            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        /// <summary>
        /// Call this before removing the diagram from Project.Koleksi_Sub_Diagram, because the
        /// constructor reads the diagram's current index.
        /// </summary>
        public void Hapus_Sub_diagram(Diagram_Tangga xDiagram_Tangga)
        {
            ICommand_Undo_Redo command = new Hapus_Sub_Diagram(xDiagram_Tangga);
            _Undocommands.Push(command);
            _Redocommands.Clear();

            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }
        /// <summary>
        /// True while at least one recorded or redone command can be reversed.
        /// </summary>
        public bool IsUndoPossible()
        {
            if (_Undocommands.Count != 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// True only after an Undo, and until the next recording method clears the redo stack.
        /// </summary>
        public bool IsRedoPossible()
        {
            if (_Redocommands.Count != 0)
                return true;
            else
                return false;
        }
        #endregion
    }
}
