/*
 * Holds an animation's pre-rendered frames in m_frames and a separate final frame, both filled by
 * derived classes, and lets callers read them by index, count or enumeration. UpdateImages
 * refreshes the option images inside every frame from the current visible options, matched by
 * position, so that the frames need not be rendered again when only option images change.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using PixelEffects;

namespace StNotepad
{
	/// <summary>
	/// Represents a pre-rendered series of Frames that compose a Menu. Note that the frames will not have had effects applied.
	/// </summary>
	public abstract class FrameCollection : IEnumerable
	{
		// Stores the Frame collection
		protected internal ArrayList m_frames = new ArrayList();

		// Stores a reference to the FinalFrame
		protected internal FinalFrame m_finalFrame;

		// Constructor
		protected internal FrameCollection() { }

		#region Frame accessors
		
		// Gets the number of frames.
		public int Count
		{
			get
			{
				return m_frames.Count;
			}
		}
		
		// Gets the Frame at the specified index
		public Frame this[int index]
		{
			get
			{
				// The range is checked here, so a bad index raises IndexOutOfRangeException rather
				// than the ArrayList's own exception.
				if (index < 0 || index >= Count)
				{
					throw new IndexOutOfRangeException("Frame indexer out of range");
				}

				return (Frame) m_frames[index];
			}
		}
		
		// Gets the last Frame.
		public FinalFrame FinalFrame
		{
			get
			{
				return m_finalFrame;
			}
		}

		#endregion

		#region Enumeration

		// Returns an IEnumerator
		public System.Collections.IEnumerator GetEnumerator()
		{
			return m_frames.GetEnumerator();
		}

		#endregion

		// Updates the cached setup image for each frame
		public void UpdateImages(MenuOptionCollection menuOptions)
		{
			// Only visible options are used, in collection order, so option N here pairs with
			// entry N of each frame's m_options.
			MenuOptionCollection menuOptionsVisible = menuOptions.GetVisibleOptions();

			// Loop through all the frames but the last
			for (int index = 0; index < m_frames.Count - 1; index++)
			{
				// Loop through all the frame options
				for (int innerIndex = 0; innerIndex < menuOptionsVisible.Count; innerIndex++)
				{
					// Any failure while assigning an image to one of these frames is ignored,
					// while the final-frame loop below lets exceptions through.
					try
					{
						// Update the frame images
						((FrameOptionData) ((Frame) m_frames[index]).m_options[innerIndex]).m_option = menuOptionsVisible[innerIndex].CachedPrimaryImage;
					}
					catch
					{
					}
				}
			}

			// Update the final frame
			for (int innerIndex = 0; innerIndex < menuOptionsVisible.Count; innerIndex++)
			{
				((FrameOptionData) m_finalFrame.m_options[innerIndex]).m_option = menuOptionsVisible[innerIndex].CachedPrimaryImage;
			}
		}
	}
}
