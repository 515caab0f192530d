/*
 * Holds a chess piece as a type and color pair, where the type EMPTY marks no piece, and offers a
 * comparison against both values.
 */
using System;

namespace LanvoRio.PGNViewer
{
    public class Piece
    {
        #region Fields

        private PieceColor color;
        private PieceType type;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Neither this constructor nor the one-argument one sets a color, so it keeps the
        /// PieceColor default.
        /// </summary>
        public Piece()
        {
            type = PieceType.EMPTY;
        }
        public Piece(PieceType _type)
        {
            type = _type;
        }
        public Piece(PieceType _type, PieceColor _color)
        {
            type = _type;
            color = _color;
        }

        #endregion Constructors

        #region Properties

        public PieceColor Color
        {
            get { return color; }
            set { color = value; }
        }
        public PieceType Type
        {
            get { return type; }
            set { type = value; }
        }
        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Matches only when both the type and the color agree. This is an overload, not an
        /// override of object.Equals.
        /// </summary>
        public bool Equals(PieceType _type, PieceColor _color)
        {
            return type == _type && color == _color;
        }

        #endregion Public Methods

    }
}
