using System;
using System.IO;

namespace CalroTro.Core.IO
{
    /// <summary>
    /// Objet représentant un lecteur de binaire
    /// </summary>
    public class MemoryReader : IDisposable
    {
        /// <summary>
        /// Renvoie une référence vers le flux courant
        /// </summary>
        public MemoryStream Stream 
        {
            get { return ms_; }
        }

        /// <summary>
        /// Renvoie une référence vers le lecteur de binaire du flux courant
        /// </summary>
        public BinaryReader Reader
        {
            get { return reader_; }
        }

        private MemoryStream ms_ = null; // Flux utilisé
        private BinaryReader reader_ = null; // Lecteur utilisé pour le flux courant

        /// <summary>
        /// Constructeur : Assigne un lecteur à un flux
        /// </summary>
        /// <param name="Buffer">Données du flux, ou null pour un flux vide</param>
        public MemoryReader(byte[] Buffer = null)
        {
            // A null buffer yields an empty, growable stream. A given buffer is wrapped without a
            // copy at a fixed size, so writes through Stream land in the caller's array.
            if (Buffer == null)
                ms_ = new MemoryStream();
            else
                ms_ = new MemoryStream(Buffer);

            reader_ = new BinaryReader(ms_);
        }


        public void Dispose()
        {
            // The reader is released before the stream it reads. Calling Dispose again is allowed,
            // since both types accept repeated disposal.
            if (reader_ != null)
                reader_.Dispose();

            if (ms_ != null)
                ms_.Dispose();
        }
    }
}
