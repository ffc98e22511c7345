/*
 * Drives the table block of one BattleCard. It eases the block between two positions and removes
 * it once the card's HP reaches zero. Each frame, Update first checks for death, which calls Die
 * and BlockDestroy. BlockDestroy plays the kill effect, removes the block and deck entry, and
 * re-lays out that team after one second. BlockDown instead drops the block slightly and marks it
 * for deletion, and the removal and immediate re-layout happen when that move ends.
 */
using UnityEngine;

public class CardBlock : MonoBehaviour
{
    BattleCard m_BattleCard;

    public BattleCard GetBattleCard { get { return m_BattleCard; } }
    public BattleCard BattleCard { get { return m_BattleCard; } }
    public BattleCard _BattleCard { get { return m_BattleCard; } }
    public BattleCard m_oBatteCard { get { return m_BattleCard; } }
    public BattleCard card { get { return m_BattleCard; } }

    //이동 좌표
    Vector3 m_BeforePos;
    Vector3 m_AfterPos;

    //이동할때 쓰이는 변수
    float m_nCurrMoveAccTime;
    float m_nMoveEaseTime;
    //움직이는지 체크
    bool m_bMoving;
    public bool isMoving { get { return m_bMoving; } }
    public bool m_bMoveStatus { get { return m_bMoving; } }

    /// <summary>
    /// Set by BlockDown. It keeps Update from calling Die during the drop and triggers removal when
    /// the move finishes.
    /// </summary>
    public bool isDelete { get { return m_isDelete; } set { m_isDelete = value; } }
    bool m_isDelete = false;

    EaseCurve.EaseType m_EaseType = EaseCurve.EaseType.easeOutQuad;

    void Awake()
    {
    }

    void Start()
    {
    }

    //무브 이펙트 시작
    public void SetCardBlockMove(Vector3 beforePos, Vector3 afterPos, float MoveEaseTime, float nDelayTime, EaseCurve.EaseType easeType, TCGTableManager.eTableState currTablePlayingState)
    {
        transform.position = beforePos;
        m_BeforePos = beforePos;
        m_AfterPos = afterPos;

        m_nMoveEaseTime = MoveEaseTime;

        m_nCurrMoveAccTime = 0;
        m_bMoving = true;

        m_EaseType = easeType;
    }

    void Update()
    {
        // Death is checked before movement, so a dead card is removed even in the middle of a
        // move.
        if(m_BattleCard != null && !m_isDelete && m_BattleCard.GetHP() <= 0)
        {
            Die();
            return;
        }

        //움직이는 이팩트 처리
        if (m_bMoving)
        {
            m_nCurrMoveAccTime += Time.deltaTime * m_nMoveEaseTime;
            this.transform.position = EaseCurve.EasingFunction(m_BeforePos, m_AfterPos, m_nCurrMoveAccTime, m_EaseType);

            if (m_nCurrMoveAccTime >= 1.0f)
            {
                //이팩트를 마침, 후처리
                this.transform.position = m_AfterPos;
                m_bMoving = false;

                if (m_isDelete == true)
                {
                    //삭제
                    m_isDelete = false;

                    // Ownership is read before RemoveCardBlock, which takes the card off the
                    // table.
                    bool isPlayer = m_BattleCard.IsPlayer();

                    TCGTableManager.Instance.RemoveCardBlock(m_BattleCard);

                    if (isPlayer == true)
                    {
                        TCGTableManager.Instance.MoveCardBlock(TCGDeckManager.eTeamType.PLAYER);
                    }
                    else
                    {
                        TCGTableManager.Instance.MoveCardBlock(TCGDeckManager.eTeamType.ENEMY);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Needs SetBatteCard to have been called first, since it writes into the held BattleCard.
    /// </summary>
    public void SetBatteCardObject(GameObject battleCardObject)
    {
        m_BattleCard.RootBattleCard = battleCardObject;
    }

    public void SetBatteCard(BattleCard battleCard)
    {
        m_BattleCard = battleCard;
    }

    public void Die()
    {
        //바로 삭제처리
        BlockDestroy();
    }

    //죽었을 경우 삭제 처리
    private void BlockDestroy()
    {
        TCGManager.Instance.CreateEffectPrefabs("Art_Effects/Kill/", "Card_Kill_001", m_BattleCard.RootBattleCard.transform, false);
        bool isPlayer = m_BattleCard.IsPlayer();

        TCGTableManager.Instance.RemoveCardBlock(m_BattleCard);

        if (isPlayer == true)
        {
            TCGDeckManager.Instance.Die(TCGDeckManager.Instance.m_PlayerDeck, m_BattleCard);
            TCGTableManager.Instance.MoveCardBlockDelay(TCGDeckManager.eTeamType.PLAYER, 1.0f);
        }
        else
        {
            TCGDeckManager.Instance.Die(TCGDeckManager.Instance.m_EnemyDeck, m_BattleCard);
            TCGTableManager.Instance.MoveCardBlockDelay(TCGDeckManager.eTeamType.ENEMY, 1.0f);
        }

        // Releases the touch lock only when the death happened during the attack operation state.
        if (TCGManager.Instance.m_enumCurrPlayingState == TCGManager.ePlayingState.ATTACK_OPERATION)
        {
            TCGManager.Instance.SetTouchLock(false);
        }
    }

    /// <summary>
    /// Disables the collider so the falling block cannot be clicked, and takes the card out of its
    /// deck now; table removal waits until the 0.06-unit drop finishes in Update.
    /// </summary>
    private void BlockDown()
    {
        //카드 밑으로 떨어지는 이펙트
        Vector3 pos_befor = transform.position;
        Vector3 pos_after = new Vector3(transform.position.x, transform.position.y - 0.06f, transform.position.z);
        SetCardBlockMove(pos_befor, pos_after, 0.5f, 0.0f, EaseCurve.EaseType.easeInQuint, TCGTableManager.Instance.m_CurrTableState);

        transform.GetComponent<UnityEngine.BoxCollider>().enabled = false;

        //카드 리스트에서 제거
        if (m_BattleCard.IsPlayer() == true)
        {
            TCGDeckManager.Instance.Die(TCGDeckManager.Instance.m_PlayerDeck, m_BattleCard);
        }
        else
        {
            TCGDeckManager.Instance.Die(TCGDeckManager.Instance.m_EnemyDeck, m_BattleCard);
        }

        m_isDelete = true;
    }
}
