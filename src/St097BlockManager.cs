using UnityEngine;

/// <summary>
/// Runs a sliding-block puzzle on a grid of 5 rows by 4 columns. block_list stores which block
/// index fills each cell, and -1 marks an empty cell. Start binds each cell to an anchor Transform
/// and each block index to a child of _puzzule. Update turns a touch and flick on a block into a
/// direction, finds the block's top-left cell and passes both to tryChange. tryChange checks that
/// the cells ahead are empty, moves the Transform and rewrites block_list. A downward flick while
/// block 6 covers cell [4,0] slides that block out and ends input.
/// </summary>
public class St097BlockManager : MonoBehaviour
{
	/// <summary>
	/// The order matches mTrueDirs, so the dirs value at index i pairs with mTrueDirs[i].
	/// </summary>
	private enum dirs
	{
		up = 0,
		down = 1,
		left = 2,
		right = 3
	}

	/// <summary>
	/// Set by wasOpen. Once it is true, Update ignores all input.
	/// </summary>
	[HideInInspector]
	public bool _wasOpen;

	public GameObject _posittion;

	public GameObject _puzzule;

	/// <summary>
	/// Five rows of cell anchors, with the top row in _position1. Start reads four entries from
	/// each array, so each array needs at least four.
	/// </summary>
	public Transform[] _position1;

	public Transform[] _position2;

	public Transform[] _position3;

	public Transform[] _position4;

	public Transform[] _position5;

	private TouchManager mTouchManager;

	/// <summary>
	/// True from a touch that began on a block until that finger lifts. Flicks are only handled
	/// while it is set.
	/// </summary>
	private bool mIsHold;

	private int mFingerId;

	private Transform mTapped;

	/// <summary>
	/// One anchor per cell, indexed [row, column]. A block's Transform is placed at the anchor of
	/// its top-left cell.
	/// </summary>
	private Transform[,] mPosition = new Transform[5, 4];

	/// <summary>
	/// Cell occupancy indexed [row, column], holding _blockObj indices or -1 for empty. A block
	/// that covers several cells repeats its index in each one. For example, 6 fills rows 0-1 and
	/// columns 2-3, and the two -1 cells start in column 0 of rows 0 and 1.
	/// </summary>
	private int[,] block_list = new int[5, 4]
	{
		{
			-1,
			2,
			6,
			6
		},
		{
			-1,
			2,
			6,
			6
		},
		{
			0,
			3,
			7,
			9
		},
		{
			1,
			4,
			8,
			9
		},
		{
			1,
			5,
			5,
			10
		}
	};

	/// <summary>
	/// Filled in Start from the first eleven children of _puzzule, so index i is child i.
	/// </summary>
	private GameObject[] _blockObj = new GameObject[11];

	/// <summary>
	/// Keeps the clear sound to a single play.
	/// </summary>
	private bool isClearSE = true;

	/// <summary>
	/// Unit vectors for the four dirs values. The Vector3 constants convert to Vector2, which drops
	/// z.
	/// </summary>
	private Vector2[] mTrueDirs = new Vector2[4]
	{
		Vector3.up,
		Vector3.down,
		Vector3.left,
		Vector3.right
	};

	private bool touchFlg = true;

	private void Start()
	{
		// Copies the five inspector rows into the grid, with row 0 taken from _position1.
		for (int i = 0; i < 4; i++)
		{
			mPosition[0, i] = _position1[i];
		}
		for (int i = 0; i < 4; i++)
		{
			mPosition[1, i] = _position2[i];
		}
		for (int i = 0; i < 4; i++)
		{
			mPosition[2, i] = _position3[i];
		}
		for (int i = 0; i < 4; i++)
		{
			mPosition[3, i] = _position4[i];
		}
		for (int i = 0; i < 4; i++)
		{
			mPosition[4, i] = _position5[i];
		}
		// Child i becomes block index i and is told its number through blockNo.
		for (int i = 0; i < 11; i++)
		{
			_blockObj[i] = _puzzule.transform.GetChild(i).gameObject;
			_blockObj[i].GetComponent<St097Block>().blockNo = i;
		}
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
	}

	private void Update()
	{
		// After the clear, the puzzle no longer reacts.
		if (_wasOpen)
		{
			return;
		}
		// Every block is tested for a touch that just began. If several match, the last one in the
		// array wins.
		for (int i = 0; i < _blockObj.Length; i++)
		{
			if (mTouchManager.EqualPhase(TouchPhase.Began, out mFingerId) && mTouchManager.IsTouched(_blockObj[i].transform))
			{
				mTapped = _blockObj[i].transform;
				mIsHold = true;
			}
		}
		if (!mIsHold)
		{
			return;
		}
		if (mTouchManager.IsFlicked())
		{
			// A row-major scan reaches a block's top-left cell first, and tryChange treats that
			// cell as the block's origin.
			for (int aY = 0; aY < 5; aY++)
			{
				for (int aX = 0; aX < 4; aX++)
				{
					if (block_list[aY, aX] != -1 && _blockObj[block_list[aY, aX]].transform == mTapped)
					{
						int blockID = _blockObj[block_list[aY, aX]].GetComponent<St097Block>().blockID;
						// Stays up when the flick vector matches none of the four unit directions.
						dirs aDirs = dirs.up;
						if (mTouchManager.Flick4Direction().normalized == mTrueDirs[0])
						{
							aDirs = dirs.up;
						}
						if (mTouchManager.Flick4Direction().normalized == mTrueDirs[1])
						{
							aDirs = dirs.down;
						}
						if (mTouchManager.Flick4Direction().normalized == mTrueDirs[2])
						{
							aDirs = dirs.left;
						}
						if (mTouchManager.Flick4Direction().normalized == mTrueDirs[3])
						{
							aDirs = dirs.right;
						}
						Debug.Log("aDirs" + aDirs);
						Debug.Log(" _blockObj[block_list[aY,aX]]" + _blockObj[block_list[aY, aX]].name);
						// Called before the move, so it sees the grid as it was when the flick
						// happened.
						checkClear(aDirs);
						if (tryChange(blockID, aY, aX, aDirs))
						{
							Debug.Log("tryChange");
							SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
						}
						// Both counters are pushed past their bounds, so the break also ends the
						// outer loop after the first match.
						aX = 100;
						aY = 100;
						break;
					}
				}
			}
		}
		else if (mTouchManager.EqualPhase(TouchPhase.Ended, mFingerId))
		{
			// Only lifting the finger that started the hold ends it; a flick leaves the hold set.
			mIsHold = false;
		}
	}

	/// <summary>
	/// Moves the block whose top-left cell is [iY, iX] one step in iDirs if the cells it would
	/// enter are empty, and returns true when it moves. iBlockID sets the shape the code assumes: 1
	/// is one cell, 2 is two cells stacked, 3 is two cells side by side, 4 is a 2x2 square. Any
	/// other ID never moves.
	/// </summary>
	private bool tryChange(int iBlockID, int iY, int iX, dirs iDirs)
	{
		// Logs the whole grid before each attempt.
		for (int i = 0; i < 5; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				Debug.Log("block_list [" + i + "][" + j + "] =" + block_list[i, j]);
			}
		}
		if (iBlockID == 1)
		{
			// Each bounds test comes first, so the neighbour index stays inside the 5x4 array.
			if (iY > 0 && iDirs == dirs.up && block_list[iY - 1, iX] == -1)
			{
				changeMove(iY, iX, iY - 1, iX);
				return true;
			}
			if (iY < 4 && iDirs == dirs.down && block_list[iY + 1, iX] == -1)
			{
				changeMove(iY, iX, iY + 1, iX);
				return true;
			}
			if (iX > 0 && iDirs == dirs.left && block_list[iY, iX - 1] == -1)
			{
				changeMove(iY, iX, iY, iX - 1);
				return true;
			}
			if (iX < 3 && iDirs == dirs.right && block_list[iY, iX + 1] == -1)
			{
				changeMove(iY, iX, iY, iX + 1);
				return true;
			}
		}
		if (iBlockID == 2)
		{
			// Up: the top cell is copied one row up and the bottom cell moves into the old top,
			// which clears the old bottom. For example, a block at rows 1-2 of a column ends at
			// rows 0-1, and row 2 becomes empty.
			if (iY > 0 && iDirs == dirs.up && block_list[iY - 1, iX] == -1)
			{
				_blockObj[block_list[iY, iX]].transform.position = mPosition[iY - 1, iX].position;
				changeList(iY, iX, iY - 1, iX);
				changeListRemove(iY + 1, iX, iY, iX);
				return true;
			}
			// iY < 3 keeps iY + 2 within the five rows. Only the cell below the bottom half must
			// be empty.
			if (iY < 3 && iDirs == dirs.down)
			{
				Debug.Log("iY" + iY + "iX" + iX);
				if (block_list[iY + 2, iX] == -1)
				{
					_blockObj[block_list[iY, iX]].transform.position = mPosition[iY + 1, iX].position;
					changeList(iY + 1, iX, iY + 2, iX);
					changeListRemove(iY, iX, iY + 1, iX);
					return true;
				}
			}
			// Sideways moves need both cells of the neighbouring column free. The top cell moves
			// with the Transform and the bottom cell follows.
			if (iX > 0 && iDirs == dirs.left && block_list[iY, iX - 1] == -1 && block_list[iY + 1, iX - 1] == -1)
			{
				changeMove(iY, iX, iY, iX - 1);
				changeListRemove(iY + 1, iX, iY + 1, iX - 1);
				return true;
			}
			if (iX < 3 && iDirs == dirs.right && block_list[iY, iX + 1] == -1 && block_list[iY + 1, iX + 1] == -1)
			{
				changeMove(iY, iX, iY, iX + 1);
				changeListRemove(iY + 1, iX, iY + 1, iX + 1);
				return true;
			}
		}
		if (iBlockID == 3)
		{
			Debug.Log("iBlockID == 3");
			// Up and down need both cells in the row beyond to be empty.
			if (iY > 0 && iDirs == dirs.up)
			{
				Debug.Log("dirs.up");
				if (block_list[iY - 1, iX] == -1 && block_list[iY - 1, iX + 1] == -1)
				{
					changeMove(iY, iX, iY - 1, iX);
					changeListRemove(iY, iX + 1, iY - 1, iX + 1);
					return true;
				}
			}
			if (iY < 4 && iDirs == dirs.down)
			{
				Debug.Log("dirs.down");
				if (block_list[iY + 1, iX] == -1 && block_list[iY + 1, iX + 1] == -1)
				{
					changeMove(iY, iX, iY + 1, iX);
					changeListRemove(iY, iX + 1, iY + 1, iX + 1);
					return true;
				}
			}
			// Left: only the single cell past the left end must be empty. The left cell shifts
			// into it and the right cell moves into the old left, clearing the old right.
			if (iX > 0 && iDirs == dirs.left && block_list[iY, iX - 1] == -1)
			{
				_blockObj[block_list[iY, iX]].transform.position = mPosition[iY, iX - 1].position;
				changeList(iY, iX, iY, iX - 1);
				changeListRemove(iY, iX + 1, iY, iX);
				return true;
			}
			// iX < 2 keeps iX + 2 within the four columns. For example, a block at columns 1-2
			// moves to 2-3 and column 1 becomes empty.
			if (iX < 2 && iDirs == dirs.right && block_list[iY, iX + 2] == -1)
			{
				_blockObj[block_list[iY, iX]].transform.position = mPosition[iY, iX + 1].position;
				changeList(iY, iX + 1, iY, iX + 2);
				changeListRemove(iY, iX, iY, iX + 1);
				return true;
			}
		}
		if (iBlockID == 4)
		{
			// The square needs both cells of the row or column it enters to be empty. Its leading
			// row or column shifts one step, and the trailing one moves into the vacated place,
			// clearing the old trailing cells.
			if (iY > 0 && iDirs == dirs.up)
			{
				Debug.Log("dirs.up");
				if (block_list[iY - 1, iX] == -1 && block_list[iY - 1, iX + 1] == -1)
				{
					_blockObj[block_list[iY, iX]].transform.position = mPosition[iY - 1, iX].position;
					changeList(iY, iX, iY - 1, iX);
					changeList(iY, iX + 1, iY - 1, iX + 1);
					changeListRemove(iY + 1, iX, iY, iX);
					changeListRemove(iY + 1, iX + 1, iY, iX + 1);
					return true;
				}
			}
			// iY < 3 keeps iY + 2 inside the grid. For example, a square at rows 2-3 moves to rows
			// 3-4 and row 2 is cleared.
			if (iY < 3 && iDirs == dirs.down)
			{
				Debug.Log("dirs.down");
				if (block_list[iY + 2, iX] == -1 && block_list[iY + 2, iX + 1] == -1)
				{
					_blockObj[block_list[iY, iX]].transform.position = mPosition[iY + 1, iX].position;
					changeList(iY + 1, iX, iY + 2, iX);
					changeList(iY + 1, iX + 1, iY + 2, iX + 1);
					changeListRemove(iY, iX, iY + 1, iX);
					changeListRemove(iY, iX + 1, iY + 1, iX + 1);
					return true;
				}
			}
			if (iX > 0 && iDirs == dirs.left && block_list[iY, iX - 1] == -1 && block_list[iY + 1, iX - 1] == -1)
			{
				_blockObj[block_list[iY, iX]].transform.position = mPosition[iY, iX - 1].position;
				changeList(iY, iX, iY, iX - 1);
				changeList(iY + 1, iX, iY + 1, iX - 1);
				changeListRemove(iY, iX + 1, iY, iX);
				changeListRemove(iY + 1, iX + 1, iY + 1, iX);
				return true;
			}
			if (iX < 2 && iDirs == dirs.right && block_list[iY, iX + 2] == -1 && block_list[iY + 1, iX + 2] == -1)
			{
				_blockObj[block_list[iY, iX]].transform.position = mPosition[iY, iX + 1].position;
				changeList(iY, iX + 1, iY, iX + 2);
				changeList(iY + 1, iX + 1, iY + 1, iX + 2);
				changeListRemove(iY, iX, iY, iX + 1);
				changeListRemove(iY + 1, iX, iY + 1, iX + 1);
				return true;
			}
		}
		// Reached when no direction test passes or the ID is not 1 to 4.
		return false;
	}

	/// <summary>
	/// Moves one cell's block index from [iBY, iBX] to [iAY, iAX], places that block's Transform at
	/// the destination anchor and empties the source. The Transform must be moved before the source
	/// is cleared, because the block index is read from that cell.
	/// </summary>
	private void changeMove(int iBY, int iBX, int iAY, int iAX)
	{
		_blockObj[block_list[iBY, iBX]].transform.position = mPosition[iAY, iAX].position;
		block_list[iAY, iAX] = block_list[iBY, iBX];
		block_list[iBY, iBX] = -1;
	}

	/// <summary>
	/// Copies the source cell's index to the destination and leaves the source filled.
	/// </summary>
	private void changeList(int iBY, int iBX, int iAY, int iAX)
	{
		block_list[iAY, iAX] = block_list[iBY, iBX];
	}

	/// <summary>
	/// Copies the source index to the destination, then empties the source.
	/// </summary>
	private void changeListRemove(int iBY, int iBX, int iAY, int iAX)
	{
		block_list[iAY, iAX] = block_list[iBY, iBX];
		block_list[iBY, iBX] = -1;
	}

	/// <summary>
	/// Starts the clear when the flick is down and block 6 holds cell [4,0]. The flicked block does
	/// not have to be block 6.
	/// </summary>
	private void checkClear(dirs iDirs)
	{
		if (iDirs == dirs.down && block_list[4, 0] == 6)
		{
			clearAction();
		}
	}

	public void clearAction()
	{
		// Slides block 6 to local y 0.21 over one second, and wasOpen runs after the same one
		// second.
		iTween.MoveTo(_blockObj[6], iTween.Hash("y", 0.21f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		Invoke("wasOpen", 1f);
	}

	/// <summary>
	/// Stops further input and plays the clear sound. isClearSE limits the sound to one play even
	/// if wasOpen runs again.
	/// </summary>
	public void wasOpen()
	{
		_wasOpen = true;
		if (isClearSE)
		{
			isClearSE = false;
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
		}
	}
}
