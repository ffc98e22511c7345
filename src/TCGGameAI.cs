/*
 * Drives the computer-controlled side of a card battle by reading shared state from the
 * TCGManager, TCGDeckManager and TutorialManager singletons, choosing cards, and moving the
 * manager's cursors and playing state forward. OnSelectWaitting sets the playing state to either
 * adding a reserve card (OnSelectAddSubCard) or picking an attack (OnSelectAttackCard).
 * OnSelectAttackCard stores the acting card in m_SelectCard before calling the target pickers,
 * which all read that field, so the acting card must be chosen first. Revenge turns enter through
 * SetSelectRevengeTargetCard and reuse the same target pickers. Until the TCG tutorial has been
 * played, fixed tutorial steps replace the scoring heuristics with scripted card ids. Two
 * frame-driven timers pace AI steps and summon performances.
 */
using UnityEngine;
using Common;

public class TCGGameAI : SingletonMonoBehaviour<TCGGameAI> {

	/// <summary>
	/// Length in seconds of each phase of the IsWaitAI toggle, so a full true-then-false cycle
	/// lasts twice this value.
	/// </summary>
	private const float AICALCTIME = 0.5f;

	/// <summary>
	/// Acting card for the current attack, heal or revenge. Every target picker passes it to
	/// IsCanAttackTarget, so it has to be set before any of them runs.
	/// </summary>
	private BattleCard m_SelectCard = null;
	/// <summary>
	/// Target chosen by the last successful selection. It is written alongside the target cursor.
	/// </summary>
	private BattleCard m_SelectTargetArea = null;

	protected override void OnAwake() {
	}

	protected override void OnStart() {
	}

	private void Update() {
	}

	/// <summary>
	/// Counts down the enemy's time limit by one frame. A normal enemy turn ends through TurnOff
	/// when turnEndTime runs out. A revenge turn instead returns to the play state saved in
	/// m_SaveState when revengeEndTime runs out. Both timers are clamped to 0 so they never show a
	/// negative remainder. Any other play state leaves both timers untouched.
	/// </summary>
	private void EnemyTurnTimeOut() {
		if( SingletonMonoBehaviour<TCGManager>.Instance.playState == TCGManager.ePlayState.ENEMY_TURN ) {
			SingletonMonoBehaviour<TCGManager>.Instance.turnEndTime -= Time.deltaTime * 1.0f;
			if( SingletonMonoBehaviour<TCGManager>.Instance.turnEndTime <= 0.0f ) {
				SingletonMonoBehaviour<TCGManager>.Instance.turnEndTime = 0.0f;
				SingletonMonoBehaviour<TCGManager>.Instance.TurnOff();
			}
		} else if( SingletonMonoBehaviour<TCGManager>.Instance.playState == TCGManager.ePlayState.ENEMY_REVENGE_TURN ) {
			SingletonMonoBehaviour<TCGManager>.Instance.revengeEndTime -= Time.deltaTime * 1.0f;
			if( SingletonMonoBehaviour<TCGManager>.Instance.revengeEndTime <= 0.0f ) {
				SingletonMonoBehaviour<TCGManager>.Instance.revengeEndTime = 0.0f;
				SingletonMonoBehaviour<TCGManager>.Instance.SetPlayState( SingletonMonoBehaviour<TCGManager>.Instance.m_SaveState );
			}
		}
	}

	/// <summary>
	/// Chooses the next playing state for the AI at the start of its step. Before the tutorial is
	/// done, the listed tutorial steps go straight to attacking. Step 14 goes to adding a reserve
	/// card only in a live PvP enemy turn. Any other step leaves the state unchanged. After the
	/// tutorial, adding a reserve card is chosen only when the enemy can add one and it is a PvP
	/// enemy turn that has not failed; every other case falls back to attacking.
	/// </summary>
	public void OnSelectWaitting() {
		if (!Option.Instance.m_isPlayedTutorialTCG) {
			if (SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 13
			    || SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 20
			    || SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 26
			    || SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 27
			    || SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 28
			    || SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 33
			    || SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 35
			    || SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 36) {
				SingletonMonoBehaviour<TCGManager>.Instance.SetPlayingState( TCGManager.ePlayingState.SELECT_ATTACK_CARD );
			} else if( SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 14 ) {
				if (SingletonMonoBehaviour<TCGManager>.Instance.isPvP
				    && SingletonMonoBehaviour<TCGManager>.Instance.playState == TCGManager.ePlayState.ENEMY_TURN
				    && SingletonMonoBehaviour<TCGManager>.Instance.isFailed == false) {
					SingletonMonoBehaviour<TCGManager>.Instance.SetPlayingState(TCGManager.ePlayingState.SELECT_ADD_SUB_CARD);
				}
			}
		} else {
			if( SingletonMonoBehaviour<TCGDeckManager>.Instance.IsAddSubDeckCard( TCGDeckManager.eTeamType.ENEMY ) == true ) {
				if (SingletonMonoBehaviour<TCGManager>.Instance.isPvP
				    && SingletonMonoBehaviour<TCGManager>.Instance.playState == TCGManager.ePlayState.ENEMY_TURN
				    && SingletonMonoBehaviour<TCGManager>.Instance.isFailed == false) {
					SingletonMonoBehaviour<TCGManager>.Instance.SetPlayingState(TCGManager.ePlayingState.SELECT_ADD_SUB_CARD);
				} else {
					SingletonMonoBehaviour<TCGManager>.Instance.SetPlayingState( TCGManager.ePlayingState.SELECT_ATTACK_CARD );
				}
			} else {
				SingletonMonoBehaviour<TCGManager>.Instance.SetPlayingState( TCGManager.ePlayingState.SELECT_ATTACK_CARD );
			}
		}
	}

	/// <summary>
	/// Scans the player deck for deck type "deck", and the enemy deck for every other type. It
	/// returns the first card whose data id matches, or null when none does, because result is
	/// never reassigned.
	/// </summary>
	private BattleCard GetTutorialCard( uint _id, TutorialManager.Deck_type _type ) {
		BattleCard result = null;
		if( _type == TutorialManager.Deck_type.deck ) {
			for( int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.playerDeck.m_List.Count; i++ ) {
				if( _id == SingletonMonoBehaviour<TCGDeckManager>.Instance.playerDeck.m_List[i].GetCardData().id ) {
					return SingletonMonoBehaviour<TCGDeckManager>.Instance.playerDeck.m_List[i];
				}
			}
		} else {
			for( int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.enemyDeck.m_List.Count; i++ ) {
				if( _id == SingletonMonoBehaviour<TCGDeckManager>.Instance.enemyDeck.m_List[i].GetCardData().id ) {
					return SingletonMonoBehaviour<TCGDeckManager>.Instance.enemyDeck.m_List[i];
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Picks the acting card for an attack. When _IsCombo is true the roles swap, so the player
	/// deck acts against the enemy deck. Choices are tried in order: a killing blow, then the
	/// strongest attack card, then the cheapest defence card, then the best heal card. If nothing
	/// can be played, the turn ends through TurnOff.
	/// </summary>
	public void OnSelectAttackCard( bool _IsCombo ) {
		BattleCard cSelectCard = null;
		TCGDeckManager.Deck enemy = null;
		TCGDeckManager.Deck target = null;

		if (Option.Instance.m_isPlayedTutorialTCG) {
			if (_IsCombo) {
				enemy = SingletonMonoBehaviour<TCGDeckManager>.Instance.playerDeck;
				target = SingletonMonoBehaviour<TCGDeckManager>.Instance.enemyDeck;
			} else {
				enemy = SingletonMonoBehaviour<TCGDeckManager>.Instance.enemyDeck;
				target = SingletonMonoBehaviour<TCGDeckManager>.Instance.playerDeck;
			}
			
			// A successful one-kill selection has already set both cursors and the
			// SELECT_TARGET_CARD state, so the fallback chain runs only when it returns false.
			if( SelectOneKillCard( enemy, target  ) == false ) {
				cSelectCard = SelectAttackCard( enemy );
				if( cSelectCard == null ) {
					cSelectCard = SelectDefenceCard( enemy );
					if( cSelectCard == null ) {
						cSelectCard = SelectHealCard( enemy );
					}
				}
				
				if( cSelectCard != null ) {
					GameObject cSelectCardBlock = SingletonMonoBehaviour<TCGTableManager>.Instance.GetCardBlock( cSelectCard );
					
					m_SelectCard = cSelectCard;
					
					SingletonMonoBehaviour<TCGManager>.Instance.SetStartCursor( cSelectCardBlock );
					// The cursor must start on the acting card before the target step moves it to
					// the target.
					OnSelectTargetCard( enemy, target );
				} else {
					SingletonMonoBehaviour<TCGManager>.Instance.TurnOff();
				}
			}
		} else {
			// In the tutorial, enemy and target stay null. They are still passed on, because the
			// tutorial branch of OnSelectTargetCard uses scripted ids and never reads the decks.
			if (SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 13
			    || SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 26
			    || SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 33
			    || SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 35) {
				// The step's data supplies the scripted attacker's card id and the deck to search.
				// If the id is absent, GetTutorialCard returns null and that null becomes
				// m_SelectCard.
				cSelectCard = GetTutorialCard( SingletonMonoBehaviour<TutorialManager>.Instance.GetData(SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState).startCardId, SingletonMonoBehaviour<TutorialManager>.Instance.GetData(SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState).startDeckType );
				GameObject cSelectCardBlock = SingletonMonoBehaviour<TCGTableManager>.Instance.GetCardBlock( cSelectCard );
				m_SelectCard = cSelectCard;
				SingletonMonoBehaviour<TCGManager>.Instance.SetStartCursor( cSelectCardBlock );
				OnSelectTargetCard( enemy, target );
			} else if(SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 15 ) {
				SingletonMonoBehaviour<TCGManager>.Instance.TurnOff();
			} else if(SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 28 ) {
				SingletonMonoBehaviour<TCGManager>.Instance.TurnOff();
				// Steps 28 and 36 end the AI turn and also advance the tutorial to the following
				// step. Step 15 only ends the turn.
				SingletonMonoBehaviour<TutorialManager>.Instance.SetTutorialState(29);
			} else if(SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 36) {
				SingletonMonoBehaviour<TCGManager>.Instance.TurnOff();
				SingletonMonoBehaviour<TutorialManager>.Instance.SetTutorialState(37);
			}
		}
	}

	/// <summary>
	/// Looks for an attack that kills outright. Candidates must be on the table (IsNotUsed false),
	/// not flagged by tempSatate, attack-capable, and affordable with the deck's bIgnis. Among
	/// pairs where the card's value is at least the target's HP, it keeps the largest overkill,
	/// breaking ties with the higher-cost card. Example: value 5 against HP 3 gives 2, value 6
	/// against HP 6 gives 0, so the first pair wins. Returns true only when both cursors were
	/// placed.
	/// </summary>
	private bool SelectOneKillCard( TCGDeckManager.Deck _Enemy, TCGDeckManager.Deck _Target ) {
		BattleCard cSelectCard = null;
		BattleCard cTargetArea = null;
		uint nFinalValue = 0;

		for( int i = 0; i < _Enemy.m_List.Count; i++ ) {
			if( ( _Enemy.m_List[i].IsNotUsed() == false ) && 
			    ( _Enemy.m_List[i].tempSatate == false ) && 
			    ( Util.ByteToBool( _Enemy.m_List[i].GetTypeData().is_attack ) == true ) && 
			    ( _Enemy.m_List[i].GetCost() <= _Enemy.bIgnis ) ) {
				for( int j = 0; j < _Target.m_List.Count; j++ ) {
					if( SingletonMonoBehaviour<TCGManager>.Instance.IsCanAttackTarget( _Enemy.m_List[i], _Target.m_List[j] ) ) {
						// Checking value against HP first keeps the following unsigned subtraction
						// from going below zero.
						if( _Enemy.m_List[i].GetValue() >= _Target.m_List[j].GetHP() ) {

							if( cSelectCard == null ) {
								cSelectCard = _Enemy.m_List[i];
								cTargetArea = _Target.m_List[j];
								nFinalValue = _Enemy.m_List[i].GetValue() - _Target.m_List[j].GetHP();
							} else {
								if( nFinalValue < ( _Enemy.m_List[i].GetValue() - _Target.m_List[j].GetHP() ) ) {
									cSelectCard = _Enemy.m_List[i];
									cTargetArea = _Target.m_List[j];
									nFinalValue = _Enemy.m_List[i].GetValue() - _Target.m_List[j].GetHP();
								} else if( nFinalValue == ( _Enemy.m_List[i].GetValue() - _Target.m_List[j].GetHP() ) ) {
									// When the overkill is equal, the more expensive card is
									// preferred. With equal cost the earlier pair is kept.
									if( cSelectCard.GetCost() < _Enemy.m_List[i]. GetCost() ) {
										cSelectCard = _Enemy.m_List[i];
										cTargetArea = _Target.m_List[j];
										nFinalValue = _Enemy.m_List[i].GetValue() - _Target.m_List[j].GetHP();
									}
								}
							}
						}
					}
				}
			}
		}

		if( cSelectCard != null ) {
			GameObject cSelectCardBlock = SingletonMonoBehaviour<TCGTableManager>.Instance.GetCardBlock( cSelectCard );

			// If either cursor call fails, the method returns false and OnSelectAttackCard falls
			// back to its other pickers. m_SelectCard may already hold this card at that point.
			if( !SingletonMonoBehaviour<TCGManager>.Instance.SetStartCursor( cSelectCardBlock ) ) return false;

			m_SelectCard = cSelectCard;

			GameObject cTargetBlock = SingletonMonoBehaviour<TCGTableManager>.Instance.GetCardBlock( cTargetArea );

			if( !SingletonMonoBehaviour<TCGManager>.Instance.SetCurrentCursor( cTargetBlock ) ) return false;
			if( !SingletonMonoBehaviour<TCGManager>.Instance.SetTargetCursor( cTargetBlock ) ) return false;

			m_SelectTargetArea = cTargetArea;

			SingletonMonoBehaviour<TCGManager>.Instance.SetPlayingState( TCGManager.ePlayingState.SELECT_TARGET_CARD );

			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns the playable attack card with the highest value, ignoring cards with value 0.
	/// Playable means on the table, not tempSatate, and cost within bIgnis. Equal values go to the
	/// cheaper card. Example: values 4 at cost 3 and 4 at cost 2 select the cost-2 card. Returns
	/// null when no card qualifies.
	/// </summary>
	private BattleCard SelectAttackCard( TCGDeckManager.Deck _SelectDeck ) {
		BattleCard cResult = null;

		foreach( BattleCard cSelectDeckCard in _SelectDeck.m_List ) {
			if( cSelectDeckCard.IsNotUsed() == false && 
			    cSelectDeckCard.tempSatate == false && 
			    Util.ByteToBool( cSelectDeckCard.GetTypeData().is_attack ) == true && 
			    cSelectDeckCard.GetCost() <= _SelectDeck.bIgnis &&
			    cSelectDeckCard.GetValue() > 0) {

				if( cResult == null ) {
					cResult = cSelectDeckCard;
				} else {
					if( cResult.GetValue() < cSelectDeckCard.GetValue() ) {
						cResult = cSelectDeckCard;
					} else if( cResult.GetValue() == cSelectDeckCard.GetValue() ) {
						if( cResult.GetCost() > cSelectDeckCard.GetCost() ) {
							cResult = cSelectDeckCard;
						}
					}
				}
			}
		}

		return cResult;
	}

	/// <summary>
	/// Picks a playable heal card within the bIgnis budget. A newcomer whose heal area is All
	/// replaces a non-All holder outright, or replaces an All holder only when its value is higher.
	/// A non-All newcomer is compared by value against whatever is held, with lower cost breaking
	/// ties, so it can still displace an All card of smaller value.
	/// </summary>
	private BattleCard SelectHealCard( TCGDeckManager.Deck _SelectDeck ) {
		BattleCard cResult = null;
		
		foreach( BattleCard cSelectDeckCard in _SelectDeck.m_List ) {
			if( cSelectDeckCard.IsNotUsed() == false && 
			   cSelectDeckCard.tempSatate == false && 
			   Util.ByteToBool( cSelectDeckCard.GetTypeData().is_heal ) == true && 
			   cSelectDeckCard.GetCost() <= _SelectDeck.bIgnis ) {
				
				if( cResult == null ) {
					cResult = cSelectDeckCard;
				} else {
					if( cSelectDeckCard.GetHealArea() == Common.EHealAreaType.All ) {
						if( cResult.GetHealArea() == Common.EHealAreaType.All ) {
							if( cResult.GetValue() < cSelectDeckCard.GetValue() ) {
								cResult = cSelectDeckCard;
							}
						} else {
							cResult = cSelectDeckCard;
						}
					} else {
						if( cResult.GetValue() < cSelectDeckCard.GetValue() ) {
							cResult = cSelectDeckCard;
						} else if( cResult.GetValue() == cSelectDeckCard.GetValue() ) {
							if( cResult.GetCost() > cSelectDeckCard.GetCost() ) {
								cResult = cSelectDeckCard;
							}
						}
					}
				}
			}
		}
		
		return cResult;
	}

	/// <summary>
	/// Returns the cheapest unused-flag-free card that has a defence skill. Unlike the attack and
	/// heal pickers, it does not check cost against bIgnis. Among equal costs the first card found
	/// is kept.
	/// </summary>
	private BattleCard SelectDefenceCard( TCGDeckManager.Deck _SelectDeck ) {
		BattleCard cResult = null;

		foreach( BattleCard cSelectDeckCard in _SelectDeck.m_List ) {
			if( cSelectDeckCard.IsNotUsed() == false && 
			    cSelectDeckCard.tempSatate == false && 
			    cSelectDeckCard.IsHaveDefenseSkill() == true ) {

				if( cResult == null ) {
					cResult = cSelectDeckCard;
				} else {
					if( cResult.GetCost() > cSelectDeckCard.GetCost() ) {
						cResult = cSelectDeckCard;
					}
				}
			}
		}

		return cResult;
	}

	/// <summary>
	/// Chooses the target for m_SelectCard. A heal card targets its own side through
	/// SelectHealTargetToMyTeamCard. Otherwise an attackable opposing leader is preferred, then a
	/// taunt card, then an attack card, then a heal card. If no target exists the turn ends. In the
	/// tutorial only the scripted steps set a target, and every other step leaves the state
	/// unchanged.
	/// </summary>
	public void OnSelectTargetCard( TCGDeckManager.Deck _Select, TCGDeckManager.Deck _Target ) {
		BattleCard cAttackArea = null;

		if (Option.Instance.m_isPlayedTutorialTCG) {
			if( Util.ByteToBool( m_SelectCard.GetTypeData().is_heal ) == true ) {
				cAttackArea = SelectHealTargetToMyTeamCard( _Select, _Target );
			} else {
				cAttackArea = SelectLeaderTargetCard( _Target );
				if( cAttackArea == null ) {
					cAttackArea = SelectTauntTargetCard( _Target );

					if( cAttackArea == null ) {
						cAttackArea = SelectAttackTargetCard( _Target );
						if( cAttackArea == null ) {
							cAttackArea = SelectHealTargetCard( _Target );
						}
					}
				}
			}
			
			if( cAttackArea != null ) {
				GameObject cAttackAreaBlock = SingletonMonoBehaviour<TCGTableManager>.Instance.GetCardBlock( cAttackArea );
				
				m_SelectTargetArea = cAttackArea;
				
				SingletonMonoBehaviour<TCGManager>.Instance.SetCurrentCursor( cAttackAreaBlock );
				SingletonMonoBehaviour<TCGManager>.Instance.SetTargetCursor( cAttackAreaBlock );
				SingletonMonoBehaviour<TCGManager>.Instance.SetPlayingState( TCGManager.ePlayingState.SELECT_TARGET_CARD );
			} else {
				SingletonMonoBehaviour<TCGManager>.Instance.TurnOff();
			}
		} else {
			if (SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 13
			    || SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 26
			    || SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 33
			    || SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 35) {
				// The scripted target comes from the current step's targetCardId and
				// targetDeckcType. Like the attacker lookup, it yields null when the id is absent.
				cAttackArea = GetTutorialCard( SingletonMonoBehaviour<TutorialManager>.Instance.GetData(SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState).targetCardId, SingletonMonoBehaviour<TutorialManager>.Instance.GetData(SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState).targetDeckcType );
				GameObject cAttackAreaBlock = SingletonMonoBehaviour<TCGTableManager>.Instance.GetCardBlock( cAttackArea );
				m_SelectTargetArea = cAttackArea;
				SingletonMonoBehaviour<TCGManager>.Instance.SetCurrentCursor( cAttackAreaBlock );
				SingletonMonoBehaviour<TCGManager>.Instance.SetTargetCursor( cAttackAreaBlock );
				SingletonMonoBehaviour<TCGManager>.Instance.SetPlayingState( TCGManager.ePlayingState.SELECT_TARGET_CARD );
			}
		}
	}

	/// <summary>
	/// Returns the first attackable card flagged as leader, in deck order, or null when none is
	/// attackable.
	/// </summary>
	private BattleCard SelectLeaderTargetCard( TCGDeckManager.Deck _SelectDeck ) {
		BattleCard cResult = null;
		
		foreach( BattleCard cSelectDeckCard in _SelectDeck.m_List ) {
			if( SingletonMonoBehaviour<TCGManager>.Instance.IsCanAttackTarget( m_SelectCard, cSelectDeckCard ) ) {
				if( Util.ByteToBool( cSelectDeckCard.GetTypeData ().is_leader ) == true ) {
					return cSelectDeckCard;
				}
			}
		}
		
		return cResult;
	}

	/// <summary>
	/// Among attackable taunt cards, it keeps the lowest HP and breaks ties with the higher value.
	/// Example: HP 3 value 2 and HP 3 value 5 select the value-5 card, while HP 2 beats both.
	/// </summary>
	private BattleCard SelectTauntTargetCard( TCGDeckManager.Deck _SelectDeck ) {
		BattleCard cResult = null;

		foreach( BattleCard cSelectDeckCard in _SelectDeck.m_List ) {
			if( SingletonMonoBehaviour<TCGManager>.Instance.IsCanAttackTarget( m_SelectCard, cSelectDeckCard ) ) {
				if( Util.ByteToBool( cSelectDeckCard.GetTypeData ().is_taunt ) == true ) {
					
					if( cResult == null ) {
						cResult = cSelectDeckCard;
					} else {
						if( cResult.GetHP() > cSelectDeckCard.GetHP() ) {
							cResult = cSelectDeckCard;
						} else if( cResult.GetHP() == cSelectDeckCard.GetHP() ) {
							if( cResult.GetValue() < cSelectDeckCard.GetValue() ) {
								cResult = cSelectDeckCard;
							}
						}
					}
				}
			}
		}

		return cResult;
	}

	/// <summary>
	/// Applies the same lowest-HP, then highest-value rule to attackable attack cards, with one
	/// exception. Once a pick exists, meeting a leader card stops the scan and returns the current
	/// pick, so cards after the leader in the list are never considered. A leader found first still
	/// becomes the pick.
	/// </summary>
	private BattleCard SelectAttackTargetCard( TCGDeckManager.Deck _SelectDeck ) {
		BattleCard cResult = null;
		
		foreach( BattleCard cSelectDeckCard in _SelectDeck.m_List ) {
			if( SingletonMonoBehaviour<TCGManager>.Instance.IsCanAttackTarget( m_SelectCard, cSelectDeckCard ) ) {
				if( Util.ByteToBool( cSelectDeckCard.GetTypeData ().is_attack ) == true ) {
					
					if( cResult == null ) {
						cResult = cSelectDeckCard;
					} else {
						if( cSelectDeckCard.IsLeader() == true ) {
							return cResult;
						} else {
							if( cResult.GetHP() > cSelectDeckCard.GetHP() ) {
								cResult = cSelectDeckCard;
							} else if( cResult.GetHP() == cSelectDeckCard.GetHP() ) {
								if( cResult.GetValue() < cSelectDeckCard.GetValue() ) {
									cResult = cSelectDeckCard;
								}
							}
						}
					}
				}
			}
		}
		
		return cResult;
	}

	/// <summary>
	/// Applies the same lowest-HP, then highest-value rule to attackable heal-flagged cards. It is
	/// the last fallback of the target chain.
	/// </summary>
	private BattleCard SelectHealTargetCard( TCGDeckManager.Deck _SelectDeck ) {
		BattleCard cResult = null;
		
		foreach( BattleCard cSelectDeckCard in _SelectDeck.m_List ) {
			if( SingletonMonoBehaviour<TCGManager>.Instance.IsCanAttackTarget( m_SelectCard, cSelectDeckCard ) ) {
				if( Util.ByteToBool( cSelectDeckCard.GetTypeData ().is_heal ) == true ) {
					
					if( cResult == null ) {
						cResult = cSelectDeckCard;
					} else {
						if( cResult.GetHP() > cSelectDeckCard.GetHP() ) {
							cResult = cSelectDeckCard;
						} else if( cResult.GetHP() == cSelectDeckCard.GetHP() ) {
							if( cResult.GetValue() < cSelectDeckCard.GetValue() ) {
								cResult = cSelectDeckCard;
							}
						}
					}
				}
			}
		}
		
		return cResult;
	}

	/// <summary>
	/// Picks a card on the healer's own side, skipping the healer itself. If
	/// GetLeaderHealTargetCard reports the leader in danger, the leader is returned as soon as it
	/// is reached. Otherwise categories rank defence above attack, attack above leader, and leader
	/// above the rest, with the lowest HP winning inside a category. Returns null when the deck
	/// holds only the healer.
	/// </summary>
	private BattleCard SelectHealTargetToMyTeamCard( TCGDeckManager.Deck _SelectDeck, TCGDeckManager.Deck _TargetDeck ) {
		BattleCard cResult = null;

		foreach( BattleCard cSelectDeckCard in _SelectDeck.m_List ) {
			if( cSelectDeckCard.Equals( m_SelectCard ) == false ) {
				if( cResult == null ) {
					// The first other card seeds the pick so the comparisons below always have a
					// holder. On that same pass it is compared with itself, which changes nothing.
					cResult = cSelectDeckCard;
				}

				// The danger check is recomputed for every card, so its answer depends only on the
				// decks and not on the position in the loop.
				if (GetLeaderHealTargetCard (_SelectDeck, _TargetDeck) && cSelectDeckCard.IsLeader () ) {
					return cSelectDeckCard;
				} else if( cSelectDeckCard.IsDefense() == true ) {
					if( cResult.IsDefense() == true ) {
						if( cResult.GetHP() > cSelectDeckCard.GetHP() ) {
							cResult = cSelectDeckCard;
						}
					} else {
						cResult = cSelectDeckCard;
					}
				} else if( cSelectDeckCard.IsAttack() == true ) {
					if( cResult.IsDefense() == true ) {
						// An attack card never displaces a defence card that is already held.
						continue;
					} else if( cResult.IsAttack() == true ) {
						if( cResult.GetHP() > cSelectDeckCard.GetHP() ) {
							cResult = cSelectDeckCard;
						}
					} else {
						cResult = cSelectDeckCard;
					}
				} else if( cSelectDeckCard.IsLeader() == true ) {
					if( cResult.IsDefense() == true ||
					   	cResult.IsAttack() == true ) {
						continue;
					} else if( cResult.IsLeader() == true ) {
						if( cResult.GetHP() > cSelectDeckCard.GetHP() ) {
							cResult = cSelectDeckCard;
						}
					} else {
						cResult = cSelectDeckCard;
					}
				} else {
					// An uncategorised card only replaces another uncategorised holder with more
					// HP.
					if( cResult.IsDefense() == false &&
					   	cResult.IsLeader() == false &&
					   	cResult.IsAttack() == false &&
					   	cResult.GetHP() > cSelectDeckCard.GetHP() ) {
						cResult = cSelectDeckCard;
					}
				}
			}
		}

		return cResult;
	}

	/// <summary>
	/// Returns true when the own side has no defence card, the other side has at least one card
	/// with range above 1, and the leader's HP is below 20. Example: no defenders, an enemy with
	/// range 2, and a leader at HP 15 gives true. nLeaderHP stays 0 when no non-defence leader is
	/// found, which counts as below 20.
	/// </summary>
	private bool GetLeaderHealTargetCard( TCGDeckManager.Deck _SelectDeck, TCGDeckManager.Deck _TargetDeck ) {
		uint nLeaderHP = 0;
		bool bDefense = false;
		bool bAttack = false;
		
		foreach( BattleCard cSelectDeckCard in _SelectDeck.m_List ) {
			if( cSelectDeckCard.IsDefense() == true ) {
				bDefense = true;
			} else {
				if( cSelectDeckCard.IsLeader() == true ) {
					nLeaderHP = cSelectDeckCard.GetHP();
				}
			}
		}
		
		foreach( BattleCard cTargetDeckCard in _TargetDeck.m_List ) {
			if( cTargetDeckCard.GetRange() > 1 ) {
				bAttack = true;
				break;
			}
		}

		if( bDefense == false && bAttack == true && nLeaderHP < 20 ) {
			return true; 
		} else { 
			return false;
		}
	}

	/// <summary>
	/// Phase flag and elapsed time for the IsWaitAI toggle. initWaitAI resets both.
	/// </summary>
	private bool m_bWaitFlag;
	private float m_fWaitFlagTime;

	public void initWaitAI() {
		m_bWaitFlag = true;
		m_fWaitFlagTime = 0.0f;
	}
	
	/// <summary>
	/// Each call adds one frame's Time.deltaTime. With the flag set, calls return true until
	/// AICALCTIME has passed, then return false once and clear the flag. Cleared, calls keep
	/// returning true and set the flag again after another AICALCTIME. With a constant 0.5, the
	/// result is false on one call roughly every second.
	/// </summary>
	public bool IsWaitAI() {
		if( m_bWaitFlag == true ) {
			m_fWaitFlagTime += Time.deltaTime;
			if( m_fWaitFlagTime >= AICALCTIME ) {
				m_bWaitFlag = false;
				m_fWaitFlagTime = 0.0f;
				
				return false;
			}
		} else {
			m_fWaitFlagTime += Time.deltaTime;
			if( m_fWaitFlagTime >= AICALCTIME ) {
				m_bWaitFlag = true;
				m_fWaitFlagTime = 0.0f;
			}
		}
		
		return true;
	}

	/// <summary>
	/// State for the one-second summon wait that OnSelectAddSubCard starts.
	/// </summary>
	private bool m_bSumonWaitFlag;
	private float m_fSumonWaitFlagTime;
	
	public void initWaitSumon() {
		m_bSumonWaitFlag = true;
		m_fSumonWaitFlagTime = 0.0f;
	}
	
	/// <summary>
	/// After initWaitSumon, calls return true until one second of frame time has accumulated. The
	/// call that crosses one second returns false, and every later call keeps returning false until
	/// initWaitSumon runs again.
	/// </summary>
	public bool IsWaitSumon() {
		if( m_bSumonWaitFlag == true ) {
			m_fSumonWaitFlagTime += Time.deltaTime;
			if( m_fSumonWaitFlagTime >= 1.0f ) {
				m_bSumonWaitFlag = false;
				m_fSumonWaitFlagTime = 0.0f;
				
				return false;
			} else {
				return true;
			}
		} else {
			return false;
		}
	}

	/// <summary>
	/// Starts a revenge attack. _IsCombo swaps the acting and target decks exactly as in
	/// OnSelectAttackCard. Nothing happens when there is no revenge summon card, or while its hit01
	/// animation is still playing. When the card has no game object, both cursors are cleared and
	/// the saved play state is restored instead.
	/// </summary>
	public void SetSelectRevengeTargetCard( bool _IsCombo ) {
		TCGDeckManager.Deck enemy = null;
		TCGDeckManager.Deck target = null;

		if( _IsCombo == true ) {
			enemy = SingletonMonoBehaviour<TCGDeckManager>.Instance.playerDeck;
			target = SingletonMonoBehaviour<TCGDeckManager>.Instance.enemyDeck;
		} else {
			enemy = SingletonMonoBehaviour<TCGDeckManager>.Instance.enemyDeck;
			target = SingletonMonoBehaviour<TCGDeckManager>.Instance.playerDeck;
		}

		if( SingletonMonoBehaviour<TCGManager>.Instance.revengeSummonCard != null ) {
			if( SingletonMonoBehaviour<TCGManager>.Instance.revengeSummonCard.m_goCard != null ) {
				TCGCardAnim cgAnim = SingletonMonoBehaviour<TCGManager>.Instance.revengeSummonCard.m_goCard.transform.GetComponent<TCGCardAnim>();
				if( cgAnim.IsPlayAnimation( "hit01" ) == false ) {
					GameObject cSelectCardBlock = SingletonMonoBehaviour<TCGTableManager>.Instance.GetCardBlock( SingletonMonoBehaviour<TCGManager>.Instance.revengeSummonCard );
						
					// The revenge card becomes m_SelectCard here, because the target pickers
					// called next test attackability against it.
					m_SelectCard = SingletonMonoBehaviour<TCGManager>.Instance.revengeSummonCard;
						
					SingletonMonoBehaviour<TCGManager>.Instance.SetStartCursor( cSelectCardBlock );
						
					OnSelectRevengeTargetCard( enemy, target );
				}
			} else {
				SingletonMonoBehaviour<TCGManager>.Instance.SetTargetCursor( null );
				SingletonMonoBehaviour<TCGManager>.Instance.SetRevengeCursor( null );
				SingletonMonoBehaviour<TCGManager>.Instance.SetPlayState( SingletonMonoBehaviour<TCGManager>.Instance.m_SaveState );
			}
		}
	}

	/// <summary>
	/// Uses the same leader, taunt, attack, heal priority as a normal attack. When nothing is
	/// attackable it restores m_SaveState rather than ending the turn. In the tutorial, steps 20
	/// and 27 target their scripted card, and other steps set nothing.
	/// </summary>
	private void OnSelectRevengeTargetCard( TCGDeckManager.Deck _Select, TCGDeckManager.Deck _Target ) {
		BattleCard cTargetArea = null;

		if (Option.Instance.m_isPlayedTutorialTCG) {
			cTargetArea = SelectLeaderTargetCard( _Target );
			if( cTargetArea == null ) {
				cTargetArea = SelectTauntTargetCard( _Target );
				
				if( cTargetArea == null ) {
					cTargetArea = SelectAttackTargetCard( _Target );
					if( cTargetArea == null ) {
						cTargetArea = SelectHealTargetCard( _Target );
					}
				}
			}
			
			if( cTargetArea != null ) {
				GameObject cAttackAreaBlock = SingletonMonoBehaviour<TCGTableManager>.Instance.GetCardBlock( cTargetArea );
				
				m_SelectTargetArea = cTargetArea;
				
				SingletonMonoBehaviour<TCGManager>.Instance.SetCurrentCursor( cAttackAreaBlock );
				SingletonMonoBehaviour<TCGManager>.Instance.SetTargetCursor( cAttackAreaBlock );
				SingletonMonoBehaviour<TCGManager>.Instance.SetPlayingState( TCGManager.ePlayingState.SELECT_TARGET_CARD );
			} else {
				SingletonMonoBehaviour<TCGManager>.Instance.SetPlayState( SingletonMonoBehaviour<TCGManager>.Instance.m_SaveState );
			}
		} else {
			if (SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 20 ) {
				cTargetArea = GetTutorialCard( SingletonMonoBehaviour<TutorialManager>.Instance.GetData(SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState).targetCardId, SingletonMonoBehaviour<TutorialManager>.Instance.GetData(SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState).targetDeckcType );
				GameObject cAttackAreaBlock = SingletonMonoBehaviour<TCGTableManager>.Instance.GetCardBlock( cTargetArea );
				m_SelectTargetArea = cTargetArea;
				SingletonMonoBehaviour<TCGManager>.Instance.SetCurrentCursor( cAttackAreaBlock );
				SingletonMonoBehaviour<TCGManager>.Instance.SetTargetCursor( cAttackAreaBlock );
				SingletonMonoBehaviour<TCGManager>.Instance.SetPlayingState( TCGManager.ePlayingState.SELECT_TARGET_CARD );
			} else if(SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState == 27) {
				cTargetArea = GetTutorialCard( SingletonMonoBehaviour<TutorialManager>.Instance.GetData(SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState).targetCardId, SingletonMonoBehaviour<TutorialManager>.Instance.GetData(SingletonMonoBehaviour<TutorialManager>.Instance.tutorialState).targetDeckcType );
				GameObject cAttackAreaBlock = SingletonMonoBehaviour<TCGTableManager>.Instance.GetCardBlock( cTargetArea );
				m_SelectTargetArea = cTargetArea;
				SingletonMonoBehaviour<TCGManager>.Instance.SetCurrentCursor( cAttackAreaBlock );
				SingletonMonoBehaviour<TCGManager>.Instance.SetTargetCursor( cAttackAreaBlock );
				SingletonMonoBehaviour<TCGManager>.Instance.SetPlayingState( TCGManager.ePlayingState.SELECT_TARGET_CARD );
			}
		}
	}

	/// <summary>
	/// Same lowest-HP, highest-value taunt rule as SelectTauntTargetCard, but it always scans the
	/// player deck instead of a deck passed in.
	/// </summary>
	private BattleCard SelectRevengeTauntTargetCard() {
		BattleCard cResult = null;
		
		foreach( BattleCard cSelectDeckCard in SingletonMonoBehaviour<TCGDeckManager>.Instance.playerDeck.m_List ) {
			
			if( SingletonMonoBehaviour<TCGManager>.Instance.IsCanAttackTarget( m_SelectCard, cSelectDeckCard ) ) {
				if( Util.ByteToBool( cSelectDeckCard.GetTypeData ().is_taunt ) == true ) {
					
					if( cResult == null ) {
						cResult = cSelectDeckCard;
					} else {
						if( cResult.GetHP() > cSelectDeckCard.GetHP() ) {
							cResult = cSelectDeckCard;
						} else if( cResult.GetHP() == cSelectDeckCard.GetHP() ) {
							if( cResult.GetValue() < cSelectDeckCard.GetValue() ) {
								cResult = cSelectDeckCard;
							}
						}
					}
				}
			}
		}
		
		return cResult;
	}

	/// <summary>
	/// Same rule as SelectAttackTargetCard, including the early return at a leader, but fixed to
	/// the player deck.
	/// </summary>
	private BattleCard SelectRevengeAttackTargetCard() {
		BattleCard cResult = null;
		
		foreach( BattleCard cSelectDeckCard in SingletonMonoBehaviour<TCGDeckManager>.Instance.playerDeck.m_List ) {
			
			if( SingletonMonoBehaviour<TCGManager>.Instance.IsCanAttackTarget( m_SelectCard, cSelectDeckCard ) ) {
				if( Util.ByteToBool( cSelectDeckCard.GetTypeData ().is_attack ) == true ) {
					
					if( cResult == null ) {
						cResult = cSelectDeckCard;
					} else {
						if( cSelectDeckCard.IsLeader() == true ) {
							return cResult;
						} else {
							if( cResult.GetHP() > cSelectDeckCard.GetHP() ) {
								cResult = cSelectDeckCard;
							} else if( cResult.GetHP() == cSelectDeckCard.GetHP() ) {
								if( cResult.GetValue() < cSelectDeckCard.GetValue() ) {
									cResult = cSelectDeckCard;
								}
							}
						}
					}
				}
			}
		}
		
		return cResult;
	}

	/// <summary>
	/// Counts enemy cards flagged as attack-capable. With none left, the match ends in the RESULT
	/// state with goodGame set. Outside PvP this happens unconditionally. In PvP it happens only
	/// when GetSubDeckEmptyPosition reports true for the enemy's ATT line. Returns true only in
	/// that case.
	/// </summary>
	public bool IsGoodGame() {
		int nEnableCount = 0;
		
		foreach( BattleCard cBattleCard in SingletonMonoBehaviour<TCGDeckManager>.Instance.enemyDeck.m_List ) {
			if( Util.ByteToBool( cBattleCard.GetTypeData().is_attack ) == true ) nEnableCount++;
		}
		
		if( nEnableCount == 0 ) {
			if( ( SingletonMonoBehaviour<TCGManager>.Instance.isPvP == true && SingletonMonoBehaviour<TCGDeckManager>.Instance.GetSubDeckEmptyPosition( SingletonMonoBehaviour<TCGDeckManager>.Instance.enemyDeck, TCGDeckManager.eLineType.ATT ) == true ) || 
			    ( SingletonMonoBehaviour<TCGManager>.Instance.isPvP == false ) ) {
				SingletonMonoBehaviour<TCGManager>.Instance.goodGame = true;
				SingletonMonoBehaviour<TCGManager>.Instance.SetState( TCGManager.eState.RESULT );
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Moves one reserve card to the enemy's table when adds remain in iAddSubCount. The DEF line
	/// is tried first, when GetEmptyPosition returns 0 for it and GetSubCardToPosition agrees.
	/// Otherwise the ATT line is tried when its GetEmptyPosition value is at most 1. Both lookups
	/// cap the card by bIgnis. The playing state moves to the performance step even when no card
	/// was summoned.
	/// </summary>
	public void OnSelectAddSubCard() {
		Card cSummonCard = null;

		if( SingletonMonoBehaviour<TCGDeckManager>.Instance.enemyDeck.iAddSubCount > 0 ) {
			if( SingletonMonoBehaviour<TCGDeckManager>.Instance.GetEmptyPosition( TCGDeckManager.eTeamType.ENEMY, TCGDeckManager.eLineType.DEF ) == 0 && SingletonMonoBehaviour<TCGDeckManager>.Instance.GetSubCardToPosition( TCGDeckManager.eTeamType.ENEMY , TCGDeckManager.eLineType.DEF ) == true ) {
				cSummonCard = SingletonMonoBehaviour<TCGDeckManager>.Instance.GetPositionSubCard( TCGDeckManager.eTeamType.ENEMY, TCGDeckManager.eLineType.DEF, SingletonMonoBehaviour<TCGDeckManager>.Instance.enemyDeck.bIgnis );
			} else {
				if( SingletonMonoBehaviour<TCGDeckManager>.Instance.GetEmptyPosition( TCGDeckManager.eTeamType.ENEMY, TCGDeckManager.eLineType.ATT ) <= 1 ) {
					cSummonCard = SingletonMonoBehaviour<TCGDeckManager>.Instance.GetPositionSubCard( TCGDeckManager.eTeamType.ENEMY, TCGDeckManager.eLineType.ATT, SingletonMonoBehaviour<TCGDeckManager>.Instance.enemyDeck.bIgnis );
				}
			}

			if( cSummonCard != null ) {
				// The card is added to the main deck before being removed from the sub deck, so
				// the removal refers to a card that has already been copied into play.
				BattleCard cSummon = SingletonMonoBehaviour<TCGDeckManager>.Instance.enemyDeck.AddMainDeck( cSummonCard, false );
				SingletonMonoBehaviour<TCGDeckManager>.Instance.enemyDeck.RemoveSubDeck( cSummonCard );
				// tempSatate keeps the new card out of every attack, heal, defence and one-kill
				// selection above.
				cSummon.tempSatate = true;
				
				GameObject goResult = SingletonMonoBehaviour<TCGTableManager>.Instance.AddCardBlock( cSummon );

				SingletonMonoBehaviour<TCGDeckManager>.Instance.enemyDeck.iAddSubCount--;
				
				// The summon wait starts before the performance is triggered, so IsWaitSumon
				// reports true from its first call.
				initWaitSumon();
				SingletonMonoBehaviour<TCGManager>.Instance.SetAddSubCardPerpomance( false, goResult, cSummon );
			}
		}

		SingletonMonoBehaviour<TCGManager>.Instance.SetPlayingState( TCGManager.ePlayingState.SELECT_ADD_SUB_CARD_PERFORMANCE );
	}

	/// <summary>
	/// Once the summon performance finishes, the AI moves on to choosing an attack card.
	/// </summary>
	public void OnSelectAddSubCardPerformance() {
		SingletonMonoBehaviour<TCGManager>.Instance.SetPlayingState( TCGManager.ePlayingState.SELECT_ATTACK_CARD );
	}
}
